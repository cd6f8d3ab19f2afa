/*
 * Builds enemy MonsterData from an id. BornEnemy asks one static helper per stat and passes the
 * results, in order, to the MonsterData constructor. Texture lookups by index are instance
 * methods.
 */
using UnityEngine;

public class MonsterFactory {
    public MonsterFactory() {
    }

    /// <summary>
    /// Each stat comes from its own helper, so a stat is changed by editing only that helper. For
    /// example, any id gives element 0, hp 10600, attack 123, defence 1, maxLevel 1 and size 1.
    /// </summary>
    public static MonsterData BornEnemy(int id) {
        int element = AimElement(id);
        int hp = AimHP(id);
        int attack = AimAttack(id);
        int defence = AimDefence(id);
        int maxLevel = AimMaxLevel(id);
        int size = AimSize(id);
        // The arguments are positional and must match the order of MonsterData's constructor
        // parameters. The last two are passed as 1 for every enemy.
        return new MonsterData(id, element, hp, attack, defence, maxLevel, size, 1, 1);
    }

    static int AimElement(int id) {
        return 0;
    }

    static int AimHP(int id) {
        return 10600;
    }

    static int AimAttack(int id) {
        return 123;
    }

    static int AimDefence(int id) {
        return 1;
    }

    static int AimMaxLevel(int id) {
        return 1;
    }

    static int AimSize(int id) {
        return 1;
    }

    public Texture2D GetMonsterFace(int index) {
        Texture2D monsterPic = null;
        switch (index) {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            default:
                break;
        }
        return monsterPic;
    }

    public Texture2D GetMonsterFullPic(int index) {
        Texture2D monsterPic = null;
        switch (index) {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            default:
                break;
        }
        return monsterPic;
    }

}
