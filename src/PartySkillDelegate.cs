/*
 * Declares a parameterless delegate type that returns a PartySkill instance.
 */
using UnityEngine;

public delegate PartySkill PartySkillDelegate();	
