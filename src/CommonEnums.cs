#region StateMaterial
/// <summary>
/// 物体的淡出淡入状态（完全，消失变透，变可见）
/// 用于尾随角色消失变透，与catman角色消失变透不同
/// </summary>
public enum FadeInOutStatus
{
    /// <summary>
    /// In is 0, so a field of this type that was never set reads as In.
    /// </summary>
    In,
    Out,
    InOut,
    In_OutAfterCollision,
    InAfterCollision,
    OutAfterCollision,
    /// <summary>
    /// 碰撞后消失变透再变显示动画
    /// </summary>
    InOutAfterCollision
}


#endregion

public enum RandomMoveCoordinates
{
    /// <summary>
    /// None is 0 and is the default value.
    /// </summary>
    None,
    XY,
    XZ,
    YZ,
    XYZ
}
