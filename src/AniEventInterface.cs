/// <summary>
/// 动作播放结束回调 (AniEvent)，showDamage 时 aniName 与 viewRoleAni 为空
/// </summary>
public interface AniEventInterface
{
    void actionAniOver(AniType aniType, string aniName, ViewRoleAni viewRoleAni);
}
