/// <summary>
/// While on, converts up to a set number of randomly picked gems of one element into another at the
/// start of every enemy round. The first round that finds no gem of the source element switches the
/// skill off instead. Switching on can also freeze this monster's cooldown countdown under this
/// instance and subscribes the round handler; switching off releases the freeze and unsubscribes.
/// </summary>
public class ChangePuzzleGemEveryRound_OnOff : OnOffActiveSkill
{
    private readonly int _numToBeChanged;
    private readonly int _toElement;
    private readonly bool _freezeCD;
    readonly int _fromElement;

    private PlayerMonsterInstance _playerMonster;

    public ChangePuzzleGemEveryRound_OnOff(int numToBeChanged, int fromElement, int toElement, bool freezeCD = false)
    {
        _numToBeChanged = numToBeChanged;
        _toElement = toElement;

        _fromElement = fromElement;
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.ChangePuzzleGemEveryRound_OnOff;
        activeSkillType = 1;
        _freezeCD = freezeCD;

        // The icon is chosen by target element, with values 1 to 5 mapped individually and
        // anything else given a default.
        switch (_toElement)
        {
            case 1:
                onIconIndex = IconIndex.ICON178;
                break;
            case 2:
                onIconIndex = IconIndex.ICON171;
                break;
            case 3:
                onIconIndex = IconIndex.ICON176;
                break;
            case 4:
                onIconIndex = IconIndex.ICON174;
                break;
            case 5:
                onIconIndex = IconIndex.ICON169;
                break;
            default:
                onIconIndex = IconIndex.ICON162;
                break;
        }
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        _playerMonster = playerMonster;

        if (_freezeCD)
        {
            _playerMonster.freezeCDCountDown.SetTrue(this);
        }

        SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyRoundFunc;


    }

    protected override void ActivateToOff()
    {
        _playerMonster.freezeCDCountDown.SetFalse(this);

        SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyRoundFunc;
    }
    void StartProcessEnemyRoundFunc()
    {
        int[] gem = SkillInstance.GetGemIndexOfElement(_fromElement,true);
        // The count is capped at the number of matching gems, so asking for 5 when only 3 exist
        // changes 3.
        int changeNum = _numToBeChanged;
        if (changeNum > gem.Length)
        {
            changeNum = gem.Length;
        }

        // When no gem of the source element is left, the skill ends itself instead of changing
        // anything.
        if (changeNum==0)
        {
            DeActivateThis(_playerMonster);
            return;
        }

        // Shuffle is given changeNum, and SkillChangeElement is told to change changeNum gems from
        // the shuffled index array.
        gem = RandLib.Shuffle(gem,gem.Length, changeNum, 4);

        Puzzle.SkillChangeElement(gem,_toElement,false,changeNum,4);
    }
}
