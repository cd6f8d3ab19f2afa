/// <summary>
/// Stores a target element and sets its icon and group, but switching it on or off does nothing,
/// and the stored element is not read anywhere in this class.
/// </summary>
public class DropLv2AsCertainElement : OnOffActiveSkill
{
    private int _asThisElement;

    public DropLv2AsCertainElement(int asThisElement)
    {
        _asThisElement = asThisElement;

        activeSkillType = 1;
        onIconIndex = IconIndex.ICON162;
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.DropLv2AsCertainElement;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
    }

    protected override void ActivateToOff()
    {
    }
}
