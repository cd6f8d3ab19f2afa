/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
using UnityEngine;

public class Luckydraw {
    public Luckydraw() {}
}
