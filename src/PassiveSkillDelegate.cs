/*
 * Declares a parameterless delegate type that returns a PassiveSkill2 instance.
 */
using UnityEngine;

public delegate PassiveSkill2 PassiveSkillDelegate();	
