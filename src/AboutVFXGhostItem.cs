/// <summary>
/// 好友照片 ghost
/// </summary>
public class AboutVFXGhostItem
{
    public UnityEngine.Mesh Mesh;
    public UnityEngine.Matrix4x4 Matrix;
    public UnityEngine.Material Mat;
    public float Age;
    public float FadeLerp;
    public float Alpha = 1f;

    /// <summary>
    /// Age and FadeLerp start at zero and Alpha starts at one. The constructor sets only the mesh,
    /// matrix and material.
    /// </summary>
    public AboutVFXGhostItem(UnityEngine.Mesh _Mesh, UnityEngine.Matrix4x4 _Matrix, UnityEngine.Material _Mat)
    {
        Mesh = _Mesh;
        Matrix = _Matrix;
        Mat = _Mat;
    }
}
