/*
 * Static store that lasts across scene loads: the chosen hero id and five move-writer slots
 * indexed by id. clearAll clears each stored writer, empties the slots and resets the id.
 */
using UnityEngine;

public class MemorieForFGS {
    public static int heroId = 0;
    public static bool isClear = true;
    public static HeroMoveWriter[] hmw = new HeroMoveWriter[5];

    /// <summary>
    /// id must be from 0 to 4.
    /// </summary>
    public static void setMove(HeroMoveWriter new_hmw,int id) {
        isClear = false;
        hmw[id] = new_hmw;
    }
    public static void clearAll() {
        heroId = 0;
        isClear = true;
        for (int i = 0; i < hmw.Length; i++) {
            if (hmw[i] != null) {
                hmw[i].clearAll();
                hmw[i] = null;
            }
        }
    }
}
