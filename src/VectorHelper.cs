/*
 * Builds a Vector3 from three floats using the plain Vector3 constructor.
 */
using UnityEngine;

/// <summary>
/// 向量工具
/// </summary>
public static class VectorHelper
{
    public static Vector3 ToVector3(float x, float y, float z)
    {
        return new Vector3(x, y, z);
    }
}
