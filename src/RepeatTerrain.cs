/*
 * Scrolls a looping corridor toward the camera by moving two rows of towers and a ring of floor
 * pieces down z by the shared MyTerrain.moveSpeed. Any piece that passes a threshold is moved to
 * the far end. MoveToNextPoint starts the loop by subscribing _UpdateMove to
 * UpdateControl.myEvent. Once MyTerrain.timePerMove has passed, the speed decays to zero, is
 * restored, the handler unsubscribes and the battle zone is entered. floor_T and both tower arrays
 * must be filled before moving starts.
 */
using UnityEngine;

public abstract class RepeatTerrain : MyTerrain
{
    protected const int _numOfFloorPiece = 4;
    public Transform roadPrefab;
    public Transform towerPrefab;
    protected Transform[] floor_T;
    [HideInInspector]
    public int _lowestFloorID;
    [HideInInspector]
    public int _highestFloorID = _numOfFloorPiece - 1;
    protected int _lowestLeftTowerID;
    protected int _lowestRightTowerID;
    [HideInInspector]
    public Transform[] leftTower_Ts = new Transform[6];
    [HideInInspector]
    public Transform[] rightTower_Ts = new Transform[6];
    /// <summary>
    /// This is the spacing between neighbouring towers. A recycled tower jumps ahead by the array
    /// length times this value, plus or minus half of it.
    /// </summary>
    protected float towerZDifference = 7.0f;
    
    protected float setDistance;
    protected float _movedTime;

    private void Awake()
    {
        RenderSettings.fogColor = Color.black;
        transform.position = new Vector3(-4.794434f, -2.654476f, 9.556231f);
        MyTerrain.myT = transform;
        MyTerrain.instance = this;
    }

    public override void MoveToNextPoint()
    {
        if (Labyrinth.protectedData.currentBattleZoneIndex == Labyrinth.protectedData.totalBattleZone)
        {
            MyTerrain.moveSpeed = MyTerrain.moveSpeed * 2f;
            // oMoveSpeed is copied after the doubling, so the value restored when the move ends
            // keeps the doubled speed.
            MyTerrain.oMoveSpeed = MyTerrain.moveSpeed;
        }
        UpdateControl.myEvent += _UpdateMove;
        _movedTime = 0f;
    }

    protected virtual void _UpdateMove()
    {
        _movedTime += Time.deltaTime;
        if (_movedTime > MyTerrain.timePerMove)
        {
            // Taking oMoveSpeed off each second brings the speed from full to zero in about one
            // second.
            MyTerrain.moveSpeed -= MyTerrain.oMoveSpeed * Time.deltaTime;
            if (MyTerrain.moveSpeed <= 0f)
            {
                MyTerrain.moveSpeed = MyTerrain.oMoveSpeed;
                UpdateControl.myEvent -= _UpdateMove;
                Labyrinth.instance.EnterBattleZone(true);
                return;
            }
        }

        for(int i= 0; i<leftTower_Ts.Length; ++i)
        {
            leftTower_Ts[i].position = new Vector3(leftTower_Ts[i].position.x, leftTower_Ts[i].position.y, leftTower_Ts[i].position.z - MyTerrain.moveSpeed * Time.deltaTime);
            rightTower_Ts[i].position = new Vector3(rightTower_Ts[i].position.x, rightTower_Ts[i].position.y, rightTower_Ts[i].position.z - MyTerrain.moveSpeed * Time.deltaTime);

        }

        // At most one tower per side is recycled each frame. With six towers 7 apart, a tower at
        // 7.6 jumps to about 49.6 ± 3.5.
        if (leftTower_Ts[_lowestLeftTowerID].position.z < 7.6729097f)
        {
            leftTower_Ts[_lowestLeftTowerID].position = new Vector3(leftTower_Ts[_lowestLeftTowerID].position.x, leftTower_Ts[_lowestLeftTowerID].position.y,
                leftTower_Ts[_lowestLeftTowerID].position.z + towerZDifference * leftTower_Ts.Length + Random.Range(-towerZDifference/2,towerZDifference/2));
            if (++_lowestLeftTowerID >= leftTower_Ts.Length)
                _lowestLeftTowerID = 0;
        }
        if (rightTower_Ts[_lowestRightTowerID].position.z < 7.6729097f)
        {
            rightTower_Ts[_lowestRightTowerID].position = new Vector3(rightTower_Ts[_lowestRightTowerID].position.x, rightTower_Ts[_lowestRightTowerID].position.y,
                rightTower_Ts[_lowestRightTowerID].position.z + towerZDifference * rightTower_Ts.Length + Random.Range(-towerZDifference / 2, towerZDifference / 2));
            if (++_lowestRightTowerID >= rightTower_Ts.Length)
                _lowestRightTowerID = 0;
        }


        for (int i = 0; i < _numOfFloorPiece; ++i)
        {
            floor_T[i].position = new Vector3(floor_T[i].position.x, floor_T[i].position.y, floor_T[i].position.z - MyTerrain.moveSpeed * Time.deltaTime);
        }
        if (floor_T[_lowestFloorID].position.z < -13.0955f)
        {
            // The recycled piece takes the farthest piece's x and y and is placed 16.38 beyond it.
            floor_T[_lowestFloorID].position = new Vector3(floor_T[_highestFloorID].position.x, floor_T[_highestFloorID].position.y, floor_T[_highestFloorID].position.z + 16.38f);
            if (++_lowestFloorID == _numOfFloorPiece)
                _lowestFloorID = 0;
            // If the nearest index wraps from 3 to 0, the farthest becomes 3. If it moves to 2,
            // the farthest becomes 1.
            if (_lowestFloorID == 0)
                _highestFloorID = _numOfFloorPiece - 1;
            else _highestFloorID = _lowestFloorID - 1;
        }

    }


    public void MoveBackground(GameObject bg, float moveSpeed, int left)
    {
        float mod = moveSpeed * Time.deltaTime;
        // Translate uses local space, so left set to 1 moves the object toward local -x and -1
        // reverses the direction.
        bg.transform.Translate(Vector3.left * mod * left);
    }


    public void ReturnSetDistance(GameObject bg,float moveSpeed, float distance, float maxDistance, float oPosX)
    {
        // The x position snaps back to oPosX only when the next step would carry the distance,
        // which the caller supplies, past maxDistance.
        if (distance + moveSpeed > maxDistance)
        {
            bg.transform.localPosition = new Vector3(oPosX, bg.transform.localPosition.y, bg.transform.localPosition.z);
        }

    }
}
