/*
 * Role animation states coded 0 to 17 in groups: idle states, then bit, die, run and walk, then
 * attacks and skills, then victor, pose and end.
 */
using UnityEngine;

public enum RoleAnimState
{
    idle_re = 0,
    idle_pre = 1,
    idle_1 = 2,
    idle_2 = 3,

    bit = 4,
    die = 5,
    run = 6,
    walk = 7,
    walk_1 = 8,

    attack_1 = 9,
    attack_2 = 10,
    skill_1 = 11,
    skill_2 = 12,
    skill_3 = 13,
    skill_4 = 14,

    victor = 15,
    pose = 16,
    end = 17
}
