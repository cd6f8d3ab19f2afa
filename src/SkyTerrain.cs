/*
 * Centres a rotating sky on the camera, widens the far clip plane and turns on fog; Update then
 * rotates it every frame.
 */
using UnityEngine;

public class SkyTerrain : RotaTerrain {
    public GameObject CloudPrefab;

    public override void Create() {
        transform.position = LabyrinthCamera.myT.position;
        terrain_T = gameObject.transform;

        LabyrinthCamera.thisCamera.farClipPlane = 1000;

        RenderSettings.fog = true;
        RenderSettings.fogColor = new Color(0.3529412f, 0.39607844f, 0.39607844f, 1f);
    }

    void CloudUpdate() {
    }

    void Update() {
        UpdateRota();
    }
}
