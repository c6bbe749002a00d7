/// <summary>
/// Names the music clips that MusicManager.SetMusic takes; GameManager asks for CombatOpening when
/// the map is built.
/// </summary>
public enum MusicClipName
{
    CombatOpening, CombatLoop
}
