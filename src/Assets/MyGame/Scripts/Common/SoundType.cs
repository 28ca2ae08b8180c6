/// <summary>
/// 声音类型
/// </summary>
public enum SoundType
{
    SoundType_bgm,
    SoundType_cell,
    SoundType_btn,
    SoundType_refresh
}
