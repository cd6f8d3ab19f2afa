/*
 * Sweeps a shine by moving the texture offset diagonally from 0.8 down to -0.2 over 0.5 s. The
 * object then destroys itself.
 */
using UnityEngine;

public class CardIconShinning : MonoBehaviour {
    private Material mat;
    private float timePassed;
    private void Awake() {
        mat = renderer.material;
    }

    private void Update() {
        timePassed += Time.deltaTime;

        if (timePassed < 0.5f) {
            mat.mainTextureOffset = new Vector2(0.8f - timePassed * 2, 0.8f - timePassed * 2);
        } else {
            DestroyObject(gameObject);
        }
    }
}
