using UnityEngine;

/// <summary>
/// FightProp, animation part: the prop's CustomData is bound to its current pooled object.
/// </summary>
public partial class FightProp
{
    /// <summary>
    /// Builds CustomData for the object ReInit just took from the pool (data left from an earlier
    /// object is released first) and starts the idle animation, facing right.
    /// </summary>
    void UpdateAnimation()
    {
        if (CustomData != null)
        {
            CustomData.Dispose();
        }
        CustomData = new FightData(_goObject);
        CustomData.animaData.TurnRight();
        PlayAnimation(DEntityActionKey.IDLE);
    }
}
