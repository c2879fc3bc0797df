using UnityEngine;

public static class AnimExtend
{
    /// <summary>
    /// 获取正在播放的动画
    /// </summary>
    /// <param name="anim"></param>
    /// <returns></returns>
    public static AnimationClip GetPlayingClip(this Animator anim)
    {
        // Reads layer 0 only, and throws when that layer has no clip playing.
        return anim.GetCurrentAnimatorClipInfo(0)[0].clip;
    }
}
