/*
 * Makes each gem element in one set also count as each element in another set, by an extra
 * percent, while switched on. It also cuts the potency of chosen elements when gems are eaten.
 * Switching on creates the shared Element1AlsoActAsElementTotal on first use, sets every from/to
 * pair and subscribes to eatGemEvent. Switching off passes the negated percent for the same pairs
 * and unsubscribes, so on and off must run in matching pairs.
 */
using UnityEngine;

public class Element1AlsoActAsElement2_OnOff : OnOffActiveSkill
{
    private readonly int[] _fromElement;

    private readonly int[] _toElement;

    private readonly float _extraElementPercent;

	private readonly float _decreasedPotencyPercent;

	private readonly int[] _decreasePotencyElement;

    public Element1AlsoActAsElement2_OnOff(int[] fromElement, int[] toElement, float extraElementPercent,
                                           int[] decreasePotencyElement, float decreasedPotencyPercent)
    {
        _fromElement = fromElement;
        _toElement = toElement;
        _extraElementPercent = extraElementPercent;
		_decreasePotencyElement = decreasePotencyElement;
		_decreasedPotencyPercent = decreasedPotencyPercent;
        onOffASGroup = OnOffASGroup.Element1AlsoActAsElement2_OnOff;
        activeSkillType = 1;
        // The icon follows only the first from-element, so fromElement needs at least one entry.
        // Fire and any unlisted color fall through to ICON162.
        switch (_fromElement[0])
        {
            case (int)GemColor.Blue:
                onIconIndex = IconIndex.ICON178;
                break;
            case (int)GemColor.Heart:
                onIconIndex = IconIndex.ICON171;
                break;
            case (int)GemColor.Light:
                onIconIndex = IconIndex.ICON176;
                break;
            case (int)GemColor.Dark:
                onIconIndex = IconIndex.ICON174;
                break;
            case (int)GemColor.Wood:
                onIconIndex = IconIndex.ICON169;
                break;
            case (int)GemColor.Fire:
            default:
                onIconIndex = IconIndex.ICON162;
                break;
        }
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        // Created on first use and shared through the static instance.
        if (Element1AlsoActAsElementTotal.instance == null)
        {
            new Element1AlsoActAsElementTotal().Init();
        }
        for (int i = 0; i < _fromElement.Length; i++)
        {
            for (int j = 0; j < _toElement.Length; j++)
            {
                // With 2 from-elements and 3 to-elements this sets 6 pairs, all with the same
                // percent.
                Element1AlsoActAsElementTotal.instance.SetValue(_fromElement[i], _toElement[j], _extraElementPercent);
            }
        }
        SkillInstance.eatGemEvent += EatGemFunc;
    }

    protected override void ActivateToOff()
    {
        for (int i = 0; i < _fromElement.Length; i++)
        {
            for (int j = 0; j < _toElement.Length; j++)
            {
                Element1AlsoActAsElementTotal.instance.SetValue(_fromElement[i], _toElement[j], -_extraElementPercent);
            }
        }
        SkillInstance.eatGemEvent -= EatGemFunc;
    }

    private void EatGemFunc(int magnitude, int numOfLv2, int element, Vector3 eatPos, bool fullCharge,
                            ref float percent, ref float additionalPercentToMagnitude, int originalElement)
    {
        // Only gems reported with originalElement -1 whose element is in the decrease list are
        // affected. Percent is passed by ref, so the halved value goes back to the event raiser.
        if (originalElement == -1 && System.Array.IndexOf(_decreasePotencyElement, element) != -1)
        {
			percent = percent * 0.5f;
        }
    }
}
