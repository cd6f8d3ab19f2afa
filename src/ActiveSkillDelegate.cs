/*
 * Declares a parameterless delegate type that returns an ActiveSkill.
 */
using UnityEngine;

public delegate ActiveSkill ActiveSkillDelegate();	
