using UnityEngine;

/// <summary>
/// One finger sample for Throw: the world position and the drag time it was taken at.
/// </summary>
public struct FingerRecord {
    public Vector3 pos;
    public float time;
}
