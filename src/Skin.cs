/// <summary>
/// One entry of SkinsManager.skins. Nothing reads its members yet.
/// </summary>
public class Skin
{
}
