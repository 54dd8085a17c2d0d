using UnityEngine;

/// <summary>
/// 用于显示Effect的数据
/// </summary>
public class ShowEffectData
{
    public ShowEffectData()
    {
    }
    /// <summary>
    /// 特效 tid
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// 该特效是否循环
    /// </summary>
    public int Loop { get; set; }

    /// <summary>
    /// 显示位置
    /// </summary>
    public Vector3 Position { get; set; }

    /// <summary>
    /// 旋转角度
    /// </summary>
    public Vector3 Rotation { get; set; }

    /// <summary>
    /// Kept alongside Loop so the caller can end a timed effect.
    /// </summary>
    public float Duration { get; set; }

    public Transform Point { get; set; }
}
