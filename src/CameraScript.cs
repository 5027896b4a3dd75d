/*
 * Keeps a camera at a fixed offset and fixed rotation from a target, with the values picked per
 * track. Awake finds the lap time manager. Start picks one of fourteen six-value settings using
 * the inherited chosenTrackInd. LateUpdate then places the camera at the target's position plus
 * that offset every frame.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CameraScript : FirstScript
{
    public LapTimeManagerScript lapTimeManager;
    public Transform target;

    public float wantedXDistance;
    public float wantedYDistance;
    public float wantedZDistance;
    public Quaternion wantedRotation;

    /// <summary>
    /// Each entry holds three position offsets followed by three Euler angles in degrees, indexed
    /// by track.
    /// </summary>
    private List<float[]> camSettings;

    public override void Awake()
    {
        base.Awake();
        lapTimeManager =
            (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
    }

    public virtual void Start()
    {
        camera.nearClipPlane = 5f;

        var K1 = 3f;
        var K2 = 1.75f;
        var K3 = -14f;
        var K4 = 3f;
        var K5 = 0f;
        float[] goodSetting = {K1, K2, K3, K4, K5, 0};
        float[] K6 = {K1, K2, K3, K4, K5, 0};
        float[] K7 = {K1, K2, K3, K4, K5, 0};
        float[] K8 = {K1, K2, K3, K4, K5, 0};
        float[] K9 = {K1, K2, K3, K4, K5, 0};
        float[] K10 = {K1, K2, K3, K4, K5, 0};
        // This is the only entry that differs from the rest: index 6 has an X offset of 4.5
        // instead of 3.
        float[] K11 = {4.5f, K2, K3, K4, K5, 0};
        float[] K12 = {K1, K2, K3, K4, K5, 0};
        float[] K13 = {K1, K2, K3, K4, K5, 0};
        float[] K14 = {K1, K2, K3, K4, K5, 0};
        float[] K15 = {K1, K2, K3, K4, K5, 0};
        float[] K16 = {K1, K2, K3, K4, K5, 0};
        float[] K17 = {K1, K2, K3, K4, K5, 0};
        float[] K18 = {K1, K2, K3, K4, K5, 0};
        camSettings = new List<float[]>();
        camSettings.Add(goodSetting);
        camSettings.Add(K6);
        camSettings.Add(K7);
        camSettings.Add(K8);
        camSettings.Add(K9);
        camSettings.Add(K10);
        camSettings.Add(K11);
        camSettings.Add(K12);
        camSettings.Add(K13);
        camSettings.Add(K14);
        camSettings.Add(K15);
        camSettings.Add(K16);
        camSettings.Add(K17);
        camSettings.Add(K18);
        // chosenTrackInd must be 0 to 13, or the list indexer throws ArgumentOutOfRangeException.
        // For index 0 the offset is (3, 1.75, -14).
        wantedXDistance = camSettings[chosenTrackInd][0];
        wantedYDistance = camSettings[chosenTrackInd][1];
        wantedZDistance = camSettings[chosenTrackInd][2];
        // Every entry yields the same rotation, Euler(3, 0, 0).
        wantedRotation = Quaternion.Euler(camSettings[chosenTrackInd][3], camSettings[chosenTrackInd][4],
            camSettings[chosenTrackInd][5]);
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the camera uses the target's position from the same
    /// frame.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (!target) return;
        transform.rotation = wantedRotation;
        // Each axis is written on its own with no smoothing, so the camera snaps straight to
        // target plus offset.
        var num = target.position.x + wantedXDistance;
        var vector3 = transform.position;
        vector3.x = num;
        transform.position = vector3;
        num = target.position.y + wantedYDistance;
        vector3 = transform.position;
        vector3.y = num;
        transform.position = vector3;
        num = target.position.z + wantedZDistance;
        vector3 = transform.position;
        vector3.z = num;
        transform.position = vector3;
    }
}
