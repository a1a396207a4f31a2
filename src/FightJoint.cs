using UnityEngine;

/// <summary>
/// 挂点: puts a Joint (from the prop pool's Joint prefab) on a prop's body, at the body's origin, so
/// things hung on the joint follow the body's jumps and turns. A pooled object that already carries
/// a joint of that name on its body keeps it instead of getting a second one.
/// </summary>
public class FightJoint : MonoBehaviour
{
    public Transform body;
    public GameObject joint;

    public void Initialize(Transform body, GameObject jointPrefab)
    {
        this.body = body != null ? body : transform;
        if (jointPrefab == null)
        {
            return;
        }
        Transform old = this.body.Find(jointPrefab.name);
        if (old != null)
        {
            joint = old.gameObject;
        }
        else
        {
            joint = Instantiate(jointPrefab, this.body);
            joint.name = jointPrefab.name;
        }
        joint.transform.localPosition = Vector3.zero;
        joint.transform.localRotation = Quaternion.identity;
        joint.SetActive(true);
    }
}
