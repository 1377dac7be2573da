/// <summary>
/// 音效分组。数值是 GzSoundResSystem 的键与表 tb_z_client_audio_path 第 3 列
/// </summary>
public enum SoundType
{
    ST_NULL = -1,//查找所有分组
    ST_DEFAULT = 0,//常驻
    ST_TEMP = 1,//临时
}
