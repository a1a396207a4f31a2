using System;

/// <summary>
/// ReferenceCollector 的一项: key and the object it names.
/// </summary>
[Serializable]
public class ReferenceCollectorData
{
    public string key;
    public UnityEngine.Object gameObject;
}
