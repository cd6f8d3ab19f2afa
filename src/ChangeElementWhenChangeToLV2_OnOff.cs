/// <summary>
/// While on, hooks the changePuzzleLv event and overwrites its by-reference element argument with
/// the configured element. Every gem passed through that event therefore takes this element instead
/// of the one the caller proposed. Switching off unhooks the handler and restores the caller's
/// choice.
/// </summary>
public class ChangeElementWhenChangeToLV2_OnOff : OnOffActiveSkill
{
    private readonly int _changeToElement;

    public ChangeElementWhenChangeToLV2_OnOff(int changeToElement)
    {
        _changeToElement = changeToElement;

        activeSkillType = 1;

        // The icon follows the target element: values 1 to 5 each have their own icon, and any
        // other value falls back to a default one.
        switch (changeToElement)
        {
            case 1:
                onIconIndex = IconIndex.ICON179;
                break;
            case 2:
                onIconIndex = IconIndex.ICON172;
                break;
            case 3:
                onIconIndex = IconIndex.ICON177;
                break;
            case 4:
                onIconIndex = IconIndex.ICON175;
                break;
            case 5:
                onIconIndex = IconIndex.ICON170;
                break;
            default:
                onIconIndex = IconIndex.ICON173;
                break;
        }
       
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.ChangeElementWhenChangeToLV2_OnOff;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        SkillInstance.changePuzzleLvEvent += ChangePuzzleLvFunc;
    }

    protected override void ActivateToOff()
    {
        SkillInstance.changePuzzleLvEvent -= ChangePuzzleLvFunc;
    }

    /// <summary>
    /// The gem argument is ignored, so every call receives the same element.
    /// </summary>
    void ChangePuzzleLvFunc(PuzzleGem theGem, ref int changeToElement)
    {
        changeToElement = _changeToElement;
    }
}
