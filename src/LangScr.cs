/*
 * Holds the UI strings for two languages in a static array indexed by text id. setLang fills slots
 * 0 to 51 plus slot 99 with the chosen language. getText loads English on first use if no language
 * was set. nextLang cycles through the language list, and `i` tracks the current position in it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangScr {

    /// <summary>
    /// False until the first setLang, so the first getText triggers English.
    /// </summary>
    private static bool isInit = false;
    /// <summary>
    /// 100 slots. Ids 0 to 51 hold text, 99 holds the language's display name, and 52 to 98 are
    /// never filled, so getText returns null for them. Ids of 100 or more throw.
    /// </summary>
    static string[] text = new string[100];
    /// <summary>
    /// Cycle order for nextLang; an index into this array gives getLang's result.
    /// </summary>
    static string[] lang = {"English","Russian"};
    /// <summary>
    /// Index into lang; setLang keeps it matched to the filled texts.
    /// </summary>
    static int i = 0;

    /// <summary>
    /// Only "Russian" is matched; any other value fills the English texts with i = 0.
    /// MyConst.language still receives the argument as given.
    /// </summary>
    public static void setLang(string lang) {
        isInit = true;
        MyConst.language = lang;
        // The English branch keeps this value as the display name, while the Russian branch
        // overwrites it.
        text[99]=lang;
        switch (lang) {
            case "Russian":
                i=1;
                text[0] = "СТАРТ";
                text[1] = "УРОВНИ";
                text[7] = "ГОТОВО";
                text[8] = "Сложный режим!";
                // Adding the char '\n' between strings puts a line break in the shown text.
                text[9] = "Проходи и" + '\n' + "получай звезды";
                text[2] = "Дойди героем до второго кубика";
                text[3] = "За тобой идут копии," + '\n' + "они повторяют твои движения" + '\n' + "Ты не можешь ими управлять";
                text[4] = "Должны дойти до конца хотя бы 3";
                text[5] = "Используй свои копии, чтобы" + '\n' + "запрыгнуть выше";
                text[6] = "Если ошибся, начни заново";
                text[10] = "Не торопись";
                text[11] = "Не касайся их";
                text[12] = "Вначале коснись шара";
                text[13] = "Беги, чтобы открыть замок";
                text[14] = "Сам не входи";
                text[15] = "Провалено";
                text[16] = "Войди первым";
                text[17] = "Наклони" + '\n' + "телефон";
                text[18] = "Води пальцем";
                text[19] = "Один должен" + '\n' + "умереть";
                text[20] = "Иди к своему" + '\n' + "квадрату";
                text[21] = "Тряси и мешай";
                text[22] = "Нажимай и направляй";
                text[23] = "Невидимые" + '\n' + "стены";
                text[24] = "Появился счетчик клонов!";
                text[25] = "Если он опуститься до 0," + '\n' + "то они перестанут появляться!";
                text[26] = "Рестарт их не восстановит," + '\n' + "НО...";
                text[27] = "Они восстанавливаются!";
                text[28] = "1) Если пройти уровень" + '\n' + "2) По 1 клону раз в минуту";
                text[29] = "Также, если их у тебя мало, в Меню можно нажать на кнопку";
                text[30] = "чтобы быстро восстановить их";
                text[31] = "1. Догадайся сам";
                text[32] = "Нажми на кнопку";
                text[33] = "Ты управляешь первым клоном ";
                text[34] = "Остальные повторяют твои действия";
                text[35] = "Доберись до квадрата," + '\n' + "И остальные тоже дойдут";
                text[36] = "должно дойти 3";
                text[37] = "Старайся не мешать движению";
                text[38] = "Запрыгни на клона, чтобы достать до высоких мест";
                text[39] = "ОЦЕНИТЬ";
                text[40] = "НЕТ";
                text[41] = "Если тебе понравилась игра, может, оценишь ее?";
                text[42] = "Задай свое движение каждому клону!";
                text[43] = "Чтобы закончить ход и играть за следующего клона, нажмите";
                text[44] = "Часть 2";
                text[45] = "Без рекламы" + '\n' + "+бонус";
                text[46] = "Влево вправо вверх";
                text[47] = "Нажми на кнопку\nпо-настоящему";
                text[48] = "Остановился";
                text[49] = "Тайный\nпроход";
                text[50] = "Смелей";
                text[51] = "Двигай все";
                text[99] = "Русский";
            break;
            // Both branches fill the same slots 0 to 51, so switching language leaves no text from
            // the other one.
            default:
                // english
                i=0;
                text[0] = "START";
                text[1] = "LEVEL";
                text[7] = "COMPLETE";
                text[8] = "HARD MODE!";
                text[9] = "Pass levels and" + '\n' + "get stars!";
                text[2] = "Get to the other cube";
                text[3] = "Your clones follow you," + '\n' + "they copy your movements";
                text[4] = "At least 3 of them must reach the cube";
                text[5] = "Use your clones" + '\n' + "to jump higher";
                text[6] = "If you made a mistake, start again";
                text[10] = "Don’t  rush";
                text[11] = "Don’t touch them";
                text[12] = "Reach the sphere at first";
                text[13] = "Run to open the lock";
                text[14] = "Don’t go there yourself";
                text[15] = "FAIL";
                text[16] = "Be first in";
                text[17] = "Tilt " + '\n' + "the device";
                text[18] = "Slide your finger";
                text[19] = "One must" + '\n' + "die";
                text[20] = "Get to the" + '\n' + "corresponding cube";
                text[21] = "Shake and mix";
                text[22] = "Press and direct";
                text[23] = "Invisible" + '\n' + "walls";
                text[24] = "Now there is a clone counter!";
                text[25] = "If it goes down to 0," + '\n' + "they won’t appear anymore!";
                text[26] = "Restart won’t restock them," + '\n' + "BUT...";
                text[27] = "They restock by themselves!";
                text[28] = "1) When you pass the level" + '\n' + "2) 1 clone per minute";
                text[29] = "Also you can press the button in Menu";
                text[30] = "to restock them quick";
                text[31] = "1. Guess it yourself";
                text[32] = "Press the button";
                text[33] = "You control the first clone. ";
                text[34] = "Others copy your movements";
                text[35] = "Get to the cube and" + '\n' + "the others will get there too";
                text[36] = "At least 3 must reach the cube";
                text[37] = "Try not to interrupt the movement";
                text[38] = "Jump on a clone to reach higher";
                text[39] = "RATE ME";
                text[40] = "NO THX";
                text[41] = "If you like this game, please rate it";
                text[42] = "Set movements for every clone!";
                text[43] = "To end turn and play for the next clone, press";
                text[44] = "Part 2";
                text[45] = "Remove ads" + '\n' + "+bonus";
                text[46] = "Left Right Up";
                text[47] = "Really press \nthe button";
                text[48] = "Stopped";
                text[49] = "Secret\nway";
                text[50] = "Be brave";
                text[51] = "Move everything";
            break;
        }
    }


    public static string getText(int id) {
        // Lazy setup means texts are available even if no language was ever chosen.
        if (!(isInit)) {
            setLang("English");
        }
        return text[id];
    }


    /// <summary>
    /// With two languages, English goes to Russian and Russian wraps back to English.
    /// </summary>
    public static void nextLang() {
        i++;
        if (i>=lang.Length) {
            i=0;
        }
        setLang(lang[i]);
    }


    /// <summary>
    /// Returns the list entry at i, which stays "English" after setLang with an unmatched name.
    /// </summary>
    public static string getLang() {
        return lang[i];
    }
}
