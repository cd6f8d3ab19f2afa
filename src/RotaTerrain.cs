/*
 * Rotates a terrain transform around X and Y at speeds that wander within bounds. Create seeds
 * per-axis base speeds, UpdateRota runs each frame once terrain_T is set, and record tracks
 * accumulated rotation so each axis slows near ±20 and reverses there. _UpdateMove, run from
 * UpdateControl.myEvent, triggers battle-zone entry after a timed interval.
 */
using UnityEngine;

public class RotaTerrain : RepeatTerrain {
    protected float time = 0;
    protected float maxTime = 0;

    public Vector3 record = Vector3.zero;
    public Transform terrain_T;
    //　X軸の回転方向
    public float xSpeed = 1;
    //　Y軸の回転方向
    public float ySpeed = 1;
    //　Z軸の回転方向
    public float zSpeed = 1;
    protected float speed = 1f;
    /// <summary>
    /// The o-prefixed fields hold each axis's base speed; the live speeds are scaled from them.
    /// </summary>
    public float oXSpeed = 1;
    public float oYSpeed = 1;
    public float oZSpeed = 1;
    //　オブジェクトをランダムな回転方向に初期化する
    public override void Create() {
        oXSpeed = xSpeed = Random.Range(-0.8f, 0.8f);
        oYSpeed = ySpeed = Random.Range(-0.8f, 0.8f);
        oZSpeed = zSpeed = Random.Range(-0.8f, 0.8f);
    }
    //　オブジェクトを回転させる
    public void UpdateRota() {
        // Reaching ±20 on an axis picks a new base speed of the opposite sign, turning the
        // rotation back.
        if (record.x >= 20) {
            xSpeed = Random.Range(-0.1f, -0.8f);
            oXSpeed = xSpeed;
        }
        else if (record.x <= -20) {
            xSpeed = Random.Range(0.1f, 0.8f);
            oXSpeed = xSpeed;
        }
        if (record.y >= 20) {
            ySpeed = Random.Range(-0.1f, -0.8f);
            oYSpeed = ySpeed - 0.1f;
        }
        else if (record.y <= -20) {
            ySpeed = Random.Range(0.1f, 0.8f);
            oYSpeed = ySpeed;
        }
        // Beyond ±5 the speed shrinks linearly toward the limit: oXSpeed 0.5 at record.x 10 gives
        // 0.5 × (10/20 + 0.1) = 0.3, and at 20 only 0.05.
        if (record.x >= 5) {
            xSpeed = oXSpeed * ((20 - record.x) / 20 + 0.1f);
        }
        else  if (record.x <= -5) {
            xSpeed = oXSpeed * ((20 + record.x) / 20 + 0.1f);
        }
        else {
            // Inside ±5 the speed ramps back toward its base value and is clamped so it never
            // overshoots.
            xSpeed += oXSpeed * Time.deltaTime;
            if (xSpeed > oXSpeed && oXSpeed > 0)
            {
                xSpeed = oXSpeed;
            }
            else if (xSpeed < oXSpeed && oXSpeed < 0)
            {
                xSpeed = oXSpeed;
            }
        }
        if (record.y >= 5) {
            ySpeed = oYSpeed * ((20 - record.y) / 20+0.1f);
        }
        else  if (record.y <= -5) {
            ySpeed = oYSpeed * ((20 + record.y) / 20+0.1f);
        }
        else
        {
            ySpeed += oYSpeed * Time.deltaTime;
            if (ySpeed > oYSpeed && oYSpeed > 0)
            {
                ySpeed = oYSpeed;
            }
            else if (ySpeed < oYSpeed && oYSpeed < 0)
            {
                ySpeed = oYSpeed;
            }
        }
        terrain_T.Rotate(20 * Time.deltaTime * xSpeed * speed, 20 * Time.deltaTime * ySpeed * speed, 0);
        // record accumulates the same per-axis amounts as the rotation, without the speed factor,
        // and feeds the thresholds above.
        record += new Vector3(20 * Time.deltaTime * xSpeed, 20 * Time.deltaTime * ySpeed, 20 * Time.deltaTime * zSpeed);
    }

    protected override void _UpdateMove() {
        _movedTime += Time.deltaTime;
        // Unsubscribing here makes the battle-zone entry happen once rather than on every later
        // frame.
        if(_movedTime > MyTerrain.timePerMove) {
            UpdateControl.myEvent -= _UpdateMove;
            Labyrinth.instance.EnterBattleZone(true);
        }
    }
}
