/// <summary>
/// 战斗音效的键 (GzSoundResManager.playAudioOfDefault)，值取自 SoundConstant
/// </summary>
public static class GzSoundKey
{
    public const int S_VICTORY_1 = SoundConstant.SK_D_BATTLE_WIN;//战斗胜利
    public const int S_FINISH_1 = SoundConstant.SK_D_BATTLE_LOST;//战斗失败
    public const int S_MONSTER_DIE_1 = SoundConstant.SK_D_BATTLE_BOSS_DIE;//敌人死亡
}
