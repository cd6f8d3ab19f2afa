/// <summary>
/// While on, registers a pair of drop-chance delegates with the puzzle: activation keeps a copy of
/// the unchanged array, then replaces each entry equal to 6 with the configured element, and
/// deactivation restores that copy. Use is refused while the player has any PreventOn status.
/// </summary>
public class DropHeartToDropOtherOnOffAS : OnOffActiveSkill {
    int[] canOnlyDropThisElement;
    private int _element;

    private ChangeDropChanceObject changeDropChanceObject;

    public DropHeartToDropOtherOnOffAS(int element) {
        onIconIndex = IconIndex.ICON080;
        activeSkillType = 1;
        onOffASGroup = OnOffASGroup.DropHeartToDropOtherOnOffAS;
		_element = element;
    }

    public override bool CheckCanUse() {
        if (PlayerData.HaveStatusGroup(StatusGroup.PreventOn)) {
            return false;
        }
        return true;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster) {
        changeDropChanceObject = Puzzle.ActivateChangeDropChanceSkill(this.ActivateDelegate, DeactivateDelegate, 1);
    }

    protected override void ActivateToOff() {
        Puzzle.DeActivateChangeDropChanceSkill(changeDropChanceObject);
    }

    private void DeactivateDelegate(ref int[] dropChance, int col) {
        dropChance = (int[])canOnlyDropThisElement.Clone();
    }

    private void ActivateDelegate(ref int[] dropChance, int col) {
        // Copied before rewriting because DeactivateDelegate restores from this field, so
        // activation must run before deactivation.
        canOnlyDropThisElement = (int[])dropChance.Clone();
        for (int i = 0; i < dropChance.Length; i++) {
            if (dropChance[i] == 6) {
                dropChance[i] = _element;
            }
        }
    }
}
