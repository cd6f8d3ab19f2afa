/*
 * Animates a border shine: over 0.3 s the material offset slides diagonally from -0.2 to 0.8,
 * since -0.2 + 0.3 / 0.3 = 0.8. The object then destroys itself.
 */
using UnityEngine;

public class CardIconBorderShinning : MonoBehaviour {
    private Material mat;
    private float timePassed;

    private float timeSpend = 0.3f;

    private void Awake() {
        mat = renderer.material;
    }

    private void Update() {
        timePassed += Time.deltaTime;

        if (timePassed < timeSpend) {
            mat.mainTextureOffset = new Vector2(-0.2f + timePassed * (1 / timeSpend), -0.2f + timePassed * (1 / timeSpend));
        } else {
            DestroyObject(gameObject);
        }
    }
}
