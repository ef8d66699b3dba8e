/// <summary>
/// Clip names under Resources/Audio. None plays nothing.
/// </summary>
public enum AudioSoundType
{
    None,
    ds_success,
    ds_failure,
    mama_baga,
    mama_xiexie,
}
