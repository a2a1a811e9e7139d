/*
 * Maps numeric text IDs, skill indices and item indices to hard-coded UI strings, then picks one
 * language column using the static GraphicSettings.language_id. Each lookup builds a five-slot
 * string array for the matching ID: English in slot 0, Russian in slot 1 and, except for TextID
 * 50, empty strings in slots 2–4. language_id 0 and 1 both read slot 0, and any other value n
 * reads slot n - 1. The four static lookups share that selection tail and differ only in which
 * keys they accept; an unrecognised key leaves an array of nulls, so the caller receives null. As
 * a component, the class reads its own TextID whenever the object is enabled and writes the
 * translated string into the Text component on the same GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI; // включаем юайку
using Mono.Data.Sqlite;

/// <summary>
/// A MonoBehaviour so it can sit on a UI object, but only OnEnable and DisplayTranslatedTextUI use
/// instance state. The four Display lookups are static: any code can call them without an instance,
/// and they read nothing but their arguments and GraphicSettings.language_id. All translation rows
/// live inline in the method bodies. Slots 2–4 of every row are the room for a third to fifth
/// language, reached with language_id 3 to 5, and filling them means editing each row by hand.
/// </summary>
public class LanguageSelector : MonoBehaviour {

    /// <summary>
    /// The text ID this label shows, set per object; Unity serializes public fields, so the value
    /// entered in the Inspector is the one used at runtime. The default 0 means "no text" to
    /// OnEnable. No row in DisplayTranslatedText uses 0, and any nonzero value not listed there
    /// produces null.
    /// </summary>
    public int TextID = 0;
    
    /// <summary>
    /// Unity calls this every time the component or its GameObject becomes active, not only on
    /// first load. A panel that is hidden and shown again therefore re-reads its string with
    /// whatever language_id is current at that moment. A language change reaches the label only
    /// through another activation or a direct call to DisplayTranslatedTextUI.
    /// </summary>
    void OnEnable()
    {
        // Zero skips the lookup and leaves the text the Text component already holds, so the
        // script can sit on labels whose text is set some other way without overwriting it.
        if (TextID != 0)
            DisplayTranslatedTextUI(TextID);
    }

    /// <summary>
    /// The parameter TextID hides the field of the same name, so this writes the ID that is passed
    /// in, not the configured one. Calling it with a different ID does not change the field, so the
    /// next OnEnable goes back to the field's value and replaces the text shown here.
    /// </summary>
    public void DisplayTranslatedTextUI(int TextID)
    {
        // Null when TextID is not in the lookup chain and language_id is within 0–5. An
        // out-of-range language_id throws inside the lookup, before the component is touched, so
        // the label keeps its previous text.
        string text = DisplayTranslatedText(TextID);
        // Fetches the Text component on every call instead of caching it. If the GameObject has no
        // Text component, GetComponent returns null and this assignment throws a
        // NullReferenceException, so the script has to share its object with a UI Text.
        gameObject.GetComponent<Text>().text = text;
    }

    /// <summary>
    /// Returns a skill's display name by index, 0 through 10. The same index selects the matching
    /// description in DisplaySkillsAbout, so the two methods must keep their rows in step. Indices
    /// outside 0–10 fail every test and return null. Tutorial text 136 in DisplayTranslatedText
    /// tells the player there are 11 skills, which matches this range, so adding or removing a
    /// skill also means editing that text.
    /// </summary>
    public static string DisplaySkillsNames(int itemID)
    {
        // Fallback when no branch matches: a five-slot array whose elements are all null. With it,
        // the selection below returns null instead of throwing on an unknown index. Any matching
        // row replaces it with a literal array.
        string[] strings = new string[5];
        // Placeholder only; every path through the selection below overwrites it. An empty result
        // therefore comes from an empty slot in a matched row, never from this initial value.
        string ret = string.Empty;

        // 1 ENG
        if (itemID == 0)
            strings = new string[]
        {
            "Hand-to-hand fighting",
            "Рукопашный бой",
            string.Empty,
            string.Empty,
            string.Empty,
        };

        // These are separate ifs, not else-if, so all eleven comparisons run on every call. Each
        // tests a different value, so at most one of them assigns. Example: itemID 1 with
        // language_id 2 lands here, and strings[1] returns the Russian name.
        if (itemID == 1)
            strings = new string[]
        {
            "Thick skin",
            "Толстая кожа",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Slots 2–4 are empty strings, so language_id 3, 4 or 5 shows a blank skill name. The
        // result is not null and does not fall back to English.
        if (itemID == 2)
            strings = new string[]
        {
            "Melee weapon",
            "Оружие ближнего боя",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Index 3. DisplaySkillsAbout row 3 holds the text for this same skill, and only the
        // shared itemID links the two, so renumbering one without the other mismatches name and
        // description.
        if (itemID == 3)
            strings = new string[]
        {
            "Critical blow",
            "Критический удар",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Index 4. Like every row here, the array is built fresh on each call and nothing is
        // cached, so each lookup allocates a new five-string array.
        if (itemID == 4)
            strings = new string[]
        {
            "Regeneration",
            "Регенерация",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

            // The deeper indentation here and at index 6 does not nest these tests. They are
            // top-level ifs like the rest and run no matter what the earlier tests found.
            if (itemID == 5)
                strings = new string[]
        {
            "Blocking",
            "Блокирование удара",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

            // Index 6, paired with row 6 of DisplaySkillsAbout. Worked example: language_id 0 or 1
            // gives strings[0], the English name, and language_id 2 gives strings[1].
            if (itemID == 6)
                strings = new string[]
        {
            "Shield Mastery",
            "Владение щитами",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Index 7. Name and description at the same index have to be edited together, because
        // nothing ties them except the itemID both methods receive.
        if (itemID == 7)
            strings = new string[]
        {
            "Helmets Mastery",
            "Владение шлемами",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Index 8. The English and Russian names are separate literals, so editing one column
        // leaves the other unchanged; each language is maintained on its own.
        if (itemID == 8)
            strings = new string[]
        {
            "Office Smith",
            "Аккуратность",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Index 9. An out-of-range value such as 11 passes through every test, including this one,
        // and leaves the null-filled default in place.
        if (itemID == 9)
            strings = new string[]
        {
            "Moneybag",
            "Денежный мешок",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Index 10 is the highest skill handled here. TextID 100 in DisplayTranslatedText holds
        // the same two strings in a row of its own, so a rename has to be made in both places to
        // keep the labels consistent.
        if (itemID == 10)
            strings = new string[]
        {
            "Bonus Point Multiplier",
            "Бонус очков рейтинга",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Language selection shared by all four static lookups: language_id 0 and 1 both read slot
        // 0, and any other value n reads slot n - 1. Example: language_id 2 gives strings[1], the
        // Russian text, and 5 gives strings[4], an empty string for this row. A language_id of 6
        // or more, or a negative one, indexes outside the five-slot array and throws
        // IndexOutOfRangeException.
        if (GraphicSettings.language_id != 0)
            ret = strings[GraphicSettings.language_id - 1];
        else
            ret = strings[0];

        // Returns null for an unknown itemID, an empty string for a listed skill when language_id
        // is 3–5, and otherwise the chosen literal.
        return ret;
    }

    /// <summary>
    /// Returns the long description for the skill index that DisplaySkillsNames also uses (0–10).
    /// It has the same independent-if structure, null-filled fallback and language selection, so
    /// unknown indices again give null.
    /// </summary>
    public static string DisplaySkillsAbout(int itemID)
    {
        // Same null-filled fallback as in DisplaySkillsNames. Every row below must keep five
        // slots, since language_id 5 reads index 4 and a shorter row would throw.
        string[] strings = new string[5];
        // Always overwritten before the return.
        string ret = string.Empty;

        // 1 ENG
        if (itemID == 0)
            strings = new string[]
        {
                "More points in this skill equals harder punches and kicks. No weapon, No Problem.",
                "Увеличение данного навыка повлияет на силу ваших ударов руками и ногами. Так что, когда оружие придет в негодность, у вас еще будет шанс продержаться.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 1. These descriptions contain no \n, so each comes back as one paragraph and any
        // line breaking is left to the Text component's wrapping.
        if (itemID == 1)
            strings = new string[]
        {
            "Those hits you have been taking have you tougher! It will take a lot more to bring you down now.",
            "Повысьте данный навык, чтобы увеличить максимальный запас своего здоровья. Это позволит дольше продержаться в бою и не погибнуть.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 2. The English and Russian texts mention skill 0 by name as plain text, so renaming
        // skill 0 in DisplaySkillsNames does not change the wording here.
        if (itemID == 2)
            strings = new string[]
        {
            "Even a simple office tool becomes a deadly weapon in your hand with this skill. Stacks with Hand-to-Hand Fighting for more damage.",
            "Данный навык даст прирост к урону любого оружия, которое вы будете использовать. Навык отлично сочетается с навыком “Рукопашный бой”, так как урон значительно возрастает.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 3. The damage doubling it describes is only text; no damage value is computed
        // anywhere in this class.
        if (itemID == 3)
            strings = new string[]
        {
            "Higher of a critical hit that causes double the damage. With a high enough damage you can knock em out with 1 hit.",
            "Повышает вероятность нанесения критического удара, который равен силе удара увеличенной в 2 раза. Это позволит нокаутировать врага одним ударом при правильном подходе.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 4. As in every row here, slots 2–4 are empty, so a third to fifth language gets no
        // description until those slots are filled.
        if (itemID == 4)
            strings = new string[]
        {
            "Your wounds heal right before the eyes of your enemies. Higher skill increases regeneration rate.",
            "Постепенное восстановление здоровье повысит ваши шансы на выживание. Просто не ввязывайтесь в драку какое-то время и побегайте кругами.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 5. The language is resolved at call time from the static
        // GraphicSettings.language_id, so the same index can return different text after that
        // field changes.
        if (itemID == 5)
            strings = new string[]
        {
            "Pump more point into this for an increase chance to completely negate damage from a blow.",
            "Увеличивается вероятность того, что удар противника будет полностью заблокирован и не нанесет вам никакого урона. Чем выше навык, тем выше шансы.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 6. The method does no truncation or wrapping, so fitting long text into the UI is
        // left to the receiving Text component.
        if (itemID == 6)
            strings = new string[]
        {
            "You held the shield. You fought with the shield. You became one with the shield. Now your shield will become stronger allowing longer usage.",
            "Хороший щит купить крайне сложно, поэтому можно взять вариант немного слабее, но научится лучше им пользоваться. Это позволит дольше быть на ногах за меньшие деньги.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 7. Rows are matched by value, so the order of these blocks does not matter and
        // reordering them would change no result.
        if (itemID == 7)
            strings = new string[]
        {
            "The helmet stays on your head, not on the floor in pieces. With this skill you have learn to carefully put your helmet on resulting in a more durable helmet.",
            "Навык позволит более продуктивно использовать шлемы. Прирост уровня защиты позволит вам блокировать более сильные удары, а это сохранит здоровье.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 8. The Russian literal ends with a space inside the quotes, and that space is
        // returned as part of the string.
        if (itemID == 8)
            strings = new string[]
        {
            "By your experienced hands now everything will last longer. Increase durability Weapon, Shield and Helmet",
            "Если надоело слишком часто менять неисправные вещи, то просто повысьте навык “Аккуратность” и предметы станут ломаться медленнее. ",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 9. Its Russian literal also ends in a space, which stays in the returned text.
        if (itemID == 9)
            strings = new string[]
        {
            "It was payday at the office. Now everybody will drop even more money when defeated when this skill is taken.",
            "Не хватает денег? Это не проблема. Повысьте уровень навыка и выбивайте из противников еще больше денег. Каждый нокаут может сделать вас богаче. ",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Row 10, the last one; any itemID above 10 or below 0 makes this method return null.
        if (itemID == 10)
            strings = new string[]
        {
            "At the end of every stage this skill adds a percentage of bonus point to your end result. Skill work regardless of whether you win or lose.",
            "Получайте дополнительный процент от суммы очков, которые вы получаете по окончании уровня. Не важно, победили вы или нет, бонус “Счастливчика” будет начислен в любом случае.",
                        string.Empty,
            string.Empty,
            string.Empty,
        };

        // Same column choice as in DisplaySkillsNames. Worked example: language_id 1 and itemID 4
        // read strings[0] and return the English regeneration text.
        if (GraphicSettings.language_id != 0)
            ret = strings[GraphicSettings.language_id - 1];
        else
            ret = strings[0];

        // A null result is passed straight through; no default text is substituted for an unknown
        // skill.
        return ret;
    }

        /// <summary>
        /// Returns an item's display name from a type code plus an index within that type: 'w' rows
        /// 0–17, 'h' rows 0–9 and 's' rows 0–5. The same pair selects the matching description in
        /// DisplayItemsAbout. An unknown type, or an index beyond its type's range, leaves the
        /// null-filled default, and the method returns null.
        /// </summary>
        public static string DisplayItemsNames(int itemID, string item_type)
    {
        // Null-filled default shared by all three type blocks. A valid type with an invalid index
        // reaches the selection still holding this array.
        string[] strings = new string[5];
        // Overwritten on every path by the selection below.
        string ret = string.Empty;

            // Type codes are compared with string ==, which is ordinal and case-sensitive, so "W"
            // or "w " matches nothing. A null item_type also fails every block and yields null
            // without throwing.
            if (item_type == "w")
            {
                // Weapon index 0. Inside the 'w' block the tests are independent ifs, so all
                // eighteen comparisons run for each weapon lookup.
                if (itemID == 0)
                    strings = new string[]
                {
                    "Ruler",
                    "Линейка",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 1, paired with description row 1 in the 'w' block of DisplayItemsAbout.
                if (itemID == 1)
                    strings = new string[]
                {
                    "Newspaper",
                    "Газета",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 2. Under language_id 2, strings[1] returns the Russian name.
                if (itemID == 2)
                    strings = new string[]
                {
                    "Paint brush",
                    "Малярная кисточка",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 3. Slots 2–4 are empty, so language_id 3–5 yields an empty name rather
                // than null.
                if (itemID == 3)
                    strings = new string[]
                {
                    "Plastic bottle",
                    "Пластиковая бутылка",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 4. Each row is a new array built per call; there is no table shared
                // between calls.
                if (itemID == 4)
                    strings = new string[]
                {
                    "Cup",
                    "Чашка",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 5. The index is the only key, so a caller that stores a weapon by its
                // index gets this name only as long as the numbering here stays unchanged.
                if (itemID == 5)
                    strings = new string[]
                {
                    "Belt",
                    "Ремень",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 6. Numbering starts at 0 and has no gaps up to 17, so the valid weapon
                // indices form the contiguous range 0–17.
                if (itemID == 6)
                    strings = new string[]
                {
                    "Tennis racket",
                    "Ракетка для тенниса",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 7, the plain lamp. It is a different entry from weapon 11, the table
                // lamp, and the two are told apart only by index.
                if (itemID == 7)
                    strings = new string[]
                {
                    "Lamp",
                    "Лампа",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 8. Since nothing but the compared value tells rows apart, swapping two
                // blocks' index values would swap their names with no other sign.
                if (itemID == 8)
                    strings = new string[]
                {
                    "Billiard cue",
                    "Бильярдный кий",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 9. Worked example: itemID 9, item_type "w" and language_id 0 reach this
                // row, and strings[0] returns "Umbrella".
                if (itemID == 9)
                    strings = new string[]
                {
                    "Umbrella",
                    "Зонтик",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 10. The item_type check happens once at the block, so this test runs only
                // when item_type is "w".
                if (itemID == 10)
                    strings = new string[]
                {
                    "Brief case",
                    "Портфель",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 11. Like all name rows, both columns are plain literals with no
                // placeholders, so the returned string needs no formatting by the caller.
                if (itemID == 11)
                    strings = new string[]
                {
                    "Table lamp",
                    "Настольный светильник",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 12. Rows are tested in ascending order, but the order has no effect
                // because each test is for a distinct value.
                if (itemID == 12)
                    strings = new string[]
                {
                    "Wine bottle",
                    "Бутылка от вина",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 13. Indexing is zero-based, so this is the fourteenth weapon in the list.
                if (itemID == 13)
                    strings = new string[]
                {
                    "Spanner",
                    "Гаечный ключ",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 14. Column 0 is returned for both language_id 0 and 1, so this method
                // cannot tell those two settings apart.
                if (itemID == 14)
                    strings = new string[]
                {
                    "Teapot",
                    "Чайник",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 15. The name contains no newline, so it is returned as a single line.
                if (itemID == 15)
                    strings = new string[]
                {
                    "The back of the chair",
                    "Спинка стула",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 16. The name is independent of the descriptive text at the same index,
                // which needs a separate call to DisplayItemsAbout.
                if (itemID == 16)
                    strings = new string[]
                {
                    "Golf club",
                    "Клюшка для гольфа",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

                // Weapon 17, the last; itemID 18 with "w" passes every test and returns null.
                if (itemID == 17)
                    strings = new string[]
                {
                    "Fire extinguisher",
                    "Огнетушитель",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };
            }

            // Helmet block. The braces, not the indentation, define it: rows 0–9 below all sit
            // inside it up to the closing brace before the 's' check, so each runs only when
            // item_type is "h".
            if (item_type == "h")
            {
                // Helmet 0. Helmet and weapon indices overlap, so itemID 0 names a different item
                // under each type code.
                if (itemID == 0)
                    strings = new string[]
                {
                    "Carton",
                    "Картонная коробка",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

            // Helmet 1. Despite the shallower indentation from here on, this test is still inside
            // the 'h' block.
            if (itemID == 1)
                strings = new string[]
            {
                "Cap",
                "Кепка",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Helmet 2. With language_id 2 the Russian slot, strings[1], is returned.
            if (itemID == 2)
                strings = new string[]
            {
                "Grocery Store Basket",
                "Корзинка из магазина",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Helmet 3, whose description shares index 3 in the 'h' block of DisplayItemsAbout.
            if (itemID == 3)
                strings = new string[]
            {
                "Trash can",
                "Мусорное ведро",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Helmet 4. Slots 2–4 are empty as elsewhere, so languages 3–5 show a blank name.
            if (itemID == 4)
                strings = new string[]
            {
                "Flowerpot",
                "Горшок",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Helmet 5. Its English name extends helmet 3's but is a separate literal, so renaming
            // one leaves the other as it is.
            if (itemID == 5)
                strings = new string[]
            {
                "Modified trash can",
                "Укрепленная мусорка",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Helmet 6. Any item_type other than "h" never evaluates this test.
            if (itemID == 6)
                strings = new string[]
            {
                "Globe",
                "Шлем из глобуса",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Helmet 7. Helmets use only ten indices, so an index valid for weapons 10–17 returns
            // null under "h".
            if (itemID == 7)
                strings = new string[]
            {
                "Hard Hat",
                "Каска",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Helmet 8. The English literal contains an ASCII apostrophe and is returned
            // unchanged.
            if (itemID == 8)
                strings = new string[]
            {
                "Welder's helmet",
                "Маска сварщика",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Helmet 9, the last; itemID 10 or more with "h" returns null.
            if (itemID == 9)
                strings = new string[]
            {
                "Scooter helmet",
                "Шлем для скутера",
                string.Empty,
                string.Empty,
                string.Empty,
            };
        }

        // Shield block, rows 0–5. Its closing brace ends the type checks, after which the shared
        // selection runs for whichever type matched, or for none.
        if (item_type == "s")
            {
                // Shield 0. As in the other blocks, the index restarts at 0 for this type.
                if (itemID == 0)
                    strings = new string[]
                {
                    "Keyboards",
                    "Клавиатуры",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                };

            // Shield 1. The escaped \" characters put literal double quotes into the English name;
            // the Russian slot has none.
            if (itemID == 1)
                strings = new string[]
            {
                "\"6 bottles\" shield",
                "Щит из 6 бутылок",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Shield 2. With language_id 5, strings[4] is an empty slot, so the name comes back as
            // an empty string.
            if (itemID == 2)
                strings = new string[]
            {
                "Water bottle",
                "Бутылка для воды",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Shield 3, paired with description row 3 in the 's' block of DisplayItemsAbout.
            if (itemID == 3)
                strings = new string[]
            {
                "Skateboard",
                "Скейтборд",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Shield 4. Its description at the same index is a quoted sign text, while this name
            // row has no quotes.
            if (itemID == 4)
                strings = new string[]
            {
                "Metal sign",
                "Металлический знак",
                string.Empty,
                string.Empty,
                string.Empty,
            };

            // Shield 5, the last; itemID 6 or more with "s" returns null.
            if (itemID == 5)
                strings = new string[]
            {
                "Scooter wheel",
                "Колесо от скутера",
                string.Empty,
                string.Empty,
                string.Empty,
            };
        }

        // Shared column choice. Example: itemID 1, item_type "s" and language_id 2 read
        // strings[1]. An invalid combination reads slot n - 1 of the null-filled default, so it
        // returns null for language_id 0–5 and throws for values beyond that.
        if (GraphicSettings.language_id != 0)
            ret = strings[GraphicSettings.language_id - 1];
        else
            ret = strings[0];

        // Null, empty or a literal, as the inputs decide; nothing is trimmed or altered.
        return ret;

    }

    /// <summary>
    /// Returns the flavour description for the same type-code and index pair that DisplayItemsNames
    /// accepts. The ranges are identical ('w' 0–17, 'h' 0–9, 's' 0–5), and anything else gives the
    /// same null result.
    /// </summary>
    public static string DisplayItemsAbout(int itemID, string item_type)
    {
        // Same null-filled default; only a matching row replaces it.
        string[] strings = new string[5];
        // Overwritten on every path through the selection.
        string ret = string.Empty;

            // Weapon descriptions. The three type blocks are separate ifs, but item_type can equal
            // only one code, so at most one block runs.
            if (item_type == "w")
            { 
            // Weapon 0. Descriptions are single paragraphs without \n, so line breaks come only
            // from the Text component's wrapping.
            if (itemID == 0)
                strings = new string[]
            {
                "Engineers use it for work, you use it for battle.",
                "Инженеры используют их по работе, но можно найти этой линейке гораздо более продуктивное применение.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 1. The Russian literal ends with a space, which is returned with it.
            if (itemID == 1)
                strings = new string[]
            {
                "Yesterday newspaper all rolled up. As a weapon it is not much but better than nothing when you start getting rush.",
                "Вчерашний выпуск, кроме как отлупить кого-нибудь, больше ни на что не годится. Впрочем, как и позавчерашний и сегодняшний. ",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 2. language_id 0 or 1 returns the English slot, and 2 returns the Russian
            // slot.
            if (itemID == 2)
                strings = new string[]
            {
                "This was used when they made the new dining room last year but no one bothered to put them away. And no one used the dining room either.",
                "Осталась после прошлогоднего ремонта в столовой. Впрочем, как и множество других строительных инструментов. Ведь столовая так до сих пор и не работает.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 3. Slots 2–4 are empty, so a third to fifth language gets an empty
            // description.
            if (itemID == 3)
                strings = new string[]
            {
                "Dozens of plastic bottle lay around every single office and every of those bottle can be put to good use in the battle for the office title.",
                "В офисе найдется не один десяток пустых бутылок. Каждая из них может послужить отличным оружием в битве за место в офисе.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 4. This row is chosen only when item_type is "w" and itemID is 4.
            if (itemID == 4)
                strings = new string[]
            {
                "A cup from the previous Big Boss who got changed into a younger and more powerful one. As befits a boss this is no ordinary cup.",
                "Осталась от прежнего босса. Его место занял молодой, более перспективный работник. Видимо, он использовал что-то мощнее обычной чашки.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 5. Another Russian literal with a trailing space, kept in the result.
            if (itemID == 5)
                strings = new string[]
            {
                "Not very fashionable but at least it was still new when you found it.",
                "Не очень модный, но еще довольно новый. ",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 6. The Russian text has a double space between sentences, returned unchanged
            // because nothing here normalises whitespace.
            if (itemID == 6)
                strings = new string[]
            {
                "The guys from the office next over forgot their tennis racket on the table. Little did they know how perfect it is for use in the Office Battle.",
                "Парни из соседнего офиса забыли эту ракетку на столе.  Но они и не подозревали, что она отлично пригодится в бою.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 7, the plain lamp; the table lamp's description is at index 11.
            if (itemID == 7)
                strings = new string[]
            {
                "It looks fragile but in the right hands it can do some serious damage before it breaks apart. Needs to be careful with this one.",
                "Выглядит слишком хрупкой, но может нанести немало урона, прежде чем сама придет в негодность. Стоит иметь это в виду.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 8. The numbering must stay aligned with the 'w' name rows, because both
            // methods key on the same itemID.
            if (itemID == 8)
                strings = new string[]
            {
                "Nobody knew how this came into the office but thank lady luck because it makes for such a great weapon.",
                "Понятия не имею, как он оказался в нашем офисе, но за такой щедрый подарок я все же благодарен судьбе.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 9, one of the longer entries; no length check is made on any description.
            if (itemID == 9)
                strings = new string[]
            {
                "Umbrella appeared everywhere in the office all because of the morning rain but this should be a good time to arm yourself with one. No one will notice a few missing umbrella that was just lying around.",
                "С утра был дождь, так что сегодня весь офис полон ими. Это хороший шанс вооружиться против остальных неплохим зонтом. Все равно никто и не заметит пропажи пары штук.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 10. The two columns are independent literals, so either can be edited without
            // affecting the index or the other language.
            if (itemID == 10)
                strings = new string[]
            {
                "Built in handle. Hard leather covering. Good Weight. These are quality that propels the briefcase from a document carrier to a bag filled with ass-whooping potential.",
                "Никогда не любил свой портфель, поэтому без сожаления могу использовать его как оружие. На пару нокаутов его должно хватить.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 11, the table lamp, paired with name row 11.
            if (itemID == 11)
                strings = new string[]
            {
                "This lamp was the last delivery made to the office but it unlike the others this one did not work at all. Perhaps a new role for it can be found in the Office Battle.",
                "Светильник из последней поставки в офис. Не работает, как и все остальные. Но, вероятно, получится найти ему другое применение.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 12. The Russian literal ends with a trailing space, returned as is.
            if (itemID == 12)
                strings = new string[]
            {
                "Last week party was a great success and this wine bottle was one of the few that was left unopened.",
                "Вечеринка на прошлой неделе прошла очень успешно. ",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 13. The English text contains typographic single quotes and ends with a
            // space; both stay in the result.
            if (itemID == 13)
                strings = new string[]
            {
                "If only you found this thing a few days back when you had really need to use it but at least you are now prepared to ‘fix’ a few problem. ",
                "На днях искал ключ как раз такого размера. Но сегодня в офисе переполох, так что лучше использовать его для самозащиты. Скрутить батарею у соседа можно и в следующий раз.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 14. The Russian slot contains a double space, passed through unchanged.
            if (itemID == 14)
                strings = new string[]
            {
                "Legends tells about how anybody who even glances at the eyes of the manager while he carries this teapot will need to suffer the wrath of drinking the awful coffee he makes.",
                "Наш менеджер готовит отвратительный кофе. Так что я не советую ей попадаться мне на глаза, пока у меня в руках этот  чайник. Честное слово!",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 15. The English literal is less indented than its neighbours, which has no
            // effect on the array.
            if (itemID == 15)
                strings = new string[]
            {
            "Someone was so angry he somehow manages to break the back of the new office chair. Let us hope your path and his never cross.",
                "Кто-то был очень зол, что смог отломать спинку от нового офисного стула. Надеюсь, что ему дали повышение.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

                // Weapon 16. The if is indented deeper than the others, but it is still a sibling
                // test inside the 'w' block.
                if (itemID == 16)
                strings = new string[]
            {
                "The boss likes to play golf on the balcony of his office but he is terrible at it. The club flew off more often than the ball did.",
                "Наш босс любит поиграть в гольф на балконе своего офиса. Но, получается у него не очень. Чаще всего улетают новые клюшки, а не шары.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Weapon 17, the last weapon row; itemID 18 or more returns null.
            if (itemID == 17)
                strings = new string[]
            {
            "This one will never fight fire no more. But it will taste the heat of battle and it could do some heavy damage with its heavy weight.",
                "Огонь он уже точно не потушит. Хотя можно использовать в бою. При таком весе он нанесет немало урона.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };
        }

        // Helmet descriptions, rows 0–9, keyed the same way as the helmet names.
        if (item_type == "h")
        {
            // Helmet 0. The English text uses a typographic apostrophe (’), a non-ASCII character
            // that the Text font needs a glyph for in order to show it.
            if (itemID == 0)
                strings = new string[]
            {
            "The simplest protection for your head, which can be made in the office. Don’t count on it for high level of protection.",
                "Самая простейшая защита для вашей головы, которую можно собрать в условиях офиса. Не стоит рассчитывать на высокие показатели.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 1. The Russian literal ends with a space, returned with the text.
            if (itemID == 1)
                strings = new string[]
            {
                "The courier ran away so fast after the battle started that it would seems that he has lost his cap.",
                "После разгрома в офисе курьер убегал так быстро, что, кажется, потерял свою кепку. ",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 2. language_id 2 selects strings[1], the Russian description.
            if (itemID == 2)
                strings = new string[]
            {
                "Never underestimate such an object. The blows it takes will twist and deform it but it does offer decent protection against damage.",
                "Не стоит недооценивать эту вещь. Пусть от удара она и погнется, но зато прилично снизит урон.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 3. The English slot uses the typographic apostrophe again, as in row 0.
            if (itemID == 3)
                strings = new string[]
            {
                "Don’t be so fussy when it comes to protection. This is war not a fashion show.",
                "В такой суматохе не приходится выбирать. Мы говорим о защите, а не о стиле.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 4. The Russian slot contains a double space, kept as written.
            if (itemID == 4)
                strings = new string[]
            {
                "The flowerpot fits perfectly around your head and 2 speakers taped together beside it provides even more protection.",
                "Этот горшок отлично налезает на голову,  а намотанные колонки повышают прочность.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 5. The Russian slot also has a double space between two words, passed through
            // unchanged.
            if (itemID == 5)
                strings = new string[]
            {
                "When the ordinary trash can no longer make the cut it’s time to bust out the duct tapes. This one has been improved with heavy sheets of company invoice taped to the side.",
                "Когда обычное мусорное ведро перестает защищать голову, лучше его чем-либо укрепить, просроченными  счетами компании, например.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 6. The Russian text carries a trailing space.
            if (itemID == 6)
                strings = new string[]
            {
                "The rounded feature of the globe seems to remind you of something. Perhaps it would be best to crack a few head open with it while you try to remember.",
                "Старый глобус может пригодиться, если вы хотите остаться с головой. ",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 7. Its Russian literal also ends with a space, which the caller receives.
            if (itemID == 7)
                strings = new string[]
            {
                "The protection that serious office fighter swears by. The hat exterior offers good protection against blows.",
                "Почувствуй себя настоящим бойцом. Крепкая строительная каска превосходно защитит голову почти от любого удара. ",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 8. The English text holds two typographic apostrophes.
            if (itemID == 8)
                strings = new string[]
            {
                "You can’t see a damn thing in it but that doesn’t really matter when it offers so much protection. And if you get knocked out no one can see the tears flowing down your face.",
                "В ней ни черта не видно, но это и к лучшему, ведь никто не увидит моих слез в случае проигрыша.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Helmet 9, the last; itemID 10 or more with "h" yields null.
            if (itemID == 9)
                strings = new string[]
            {
                "Do you know why this is such a great helmet? Because it is so hard that almost nothing can get through it.",
                "Знаете, что такое отличная защита головы? Этот шлем является таковым. Трудно даже представить, чем его можно пробить.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };
        }

        // Shield descriptions, rows 0–5, keyed the same way as the shield names.
        if (item_type == "s")
        {
            // Shield 0. The English slot contains a typographic apostrophe.
            if (itemID == 0)
                strings = new string[]
            {
                "A couple of keyboard taped together. They don’t offer that much protection but at least they could still reduce any damage you will get.",
                "Пара клавиатур, обмотанных скотчем. Выглядят не слишком надежно, но, по крайней мере, должны снизить урон от ударов.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Shield 1. The English text again uses typographic apostrophes.
            if (itemID == 1)
                strings = new string[]
            {
                "The bottles smells so bad because they were in a trash can but when it comes to protection you can’t really be choosy.",
                "Бутылки побывали в мусорке, так что от них все еще неприятно пахнет, но тем не менее, сейчас речь идет о безопасности.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Shield 2. language_id 0 or 1 returns the English slot.
            if (itemID == 2)
                strings = new string[]
            {
                "Someone actually went through the effort to crumple this thing, it would work well as a shield.",
                "Эту бутылку кто-то хорошенько смял. Возможно, получиться сделать из нее неплохой щит.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Shield 3. Slots 2–4 are empty, as in every other description row.
            if (itemID == 3)
                strings = new string[]
            {
                "The skateboard has seen better days but it should work as a shield.",
                "Довольно надежный скейтборд, должен прослужить мне хотя бы немного.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Shield 4. The escaped quotes make both columns start with a literal double-quote
            // character; the English version adds a full stop after its closing quote and the
            // Russian does not.
            if (itemID == 4)
                strings = new string[]
            {
                    "\"No Dogs Allowed In This Premise\".",
                    "\"Вход с собаками запрещен\"",
                        string.Empty,
            string.Empty,
            string.Empty,
            };

            // Shield 5, the last. The English text has no closing full stop while the Russian
            // does; itemID 6 or more returns null.
            if (itemID == 5)
                strings = new string[]
            {
                "Don’t worry, the other wheel is with its owner",
                    "Не беспокойтесь. Я оставил владельцу второе.",
                        string.Empty,
            string.Empty,
            string.Empty,
            };
        }

        // Same selection as in DisplayItemsNames: language_id 0 or 1 reads slot 0, n reads slot n
        // - 1, and values above 5 or below 0 throw.
        if (GraphicSettings.language_id != 0)
            ret = strings[GraphicSettings.language_id - 1];
        else
            ret = strings[0];

        // Returns the chosen description, or null for an unknown type and index pair.
        return ret;

    }

    /// <summary>
    /// Returns a general UI string by TextID. Unlike the other lookups, the rows form one long
    /// else-if chain: tests run in the order written and stop at the first match, so an ID near the
    /// end such as 167 is compared with every earlier value. If an ID were ever listed twice, only
    /// the earlier branch could be reached. IDs are neither contiguous nor in numeric order (152
    /// comes before 132, for instance), so the order matters only for that first-match rule.
    /// </summary>
    public static string DisplayTranslatedText(int TextID)
    {
        // Fallback for any TextID not in the chain, including 0: the elements stay null and the
        // method returns null. Rows 164–167 behave differently; they hold only empty strings, so
        // those IDs return an empty string rather than null.
        string[] strings = new string[5];
        // Always replaced by the selection below.
        string ret = string.Empty;

        // 1 ENG
        if (TextID == 26)
            strings = new string[]
        {
            "Are you sure you want to quit? " + "\n\n" +
            "We still have unfinished business! " + "\n\n" +
            "\n" +
            "All unsaved progress will be lost.",

            "Вы правда хотите выйти? " + "\n\n" +
            "Я думал, нам было весело вместе " + "\n\n" +
            "\n" +
            "Весь не сохраненный прогресс будет утерян",

            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 31)
            strings = new string[]
        {
            "You can buy all the items that are available " + "\n" + "to you at this point of the game",
            "Вы можете покупать все предметы, которые открыты " + "\n" + "вам на текущем этапе прохождения игры",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 32)
            strings = new string[]
        {
            "Click an item in your inventory to sell or fix it",
            "Нажмите на элемент в инвентаре, чтобы продать или наладить его",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 33)
            strings = new string[]
        {
            "Stock up before leaving for the office with helmets, shields, and weapons using coins that you obtained from clearing stages and defeating enemies",
            "Снарядитесь перед посещением офиса. Конечно, можно отбиваться руками или простыми самодельными игрушками. Но куда лучше приобрести что-то куда более мощное и продуманное.",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 34)
            strings = new string[]
        {
            "Customize your character by choosing hair and skin color with the clothes that he will be wearing.",
            "Сделайте своего персонажа уникальным. Выберите ему цвет кожи, подберите одежду. Пусть противник знает вас в лицо!",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 35)
            strings = new string[]
        {
            "Global ratings of all players playing via Steam. Fight your way to the top of the leaderboard",
            "Глобальные рейтинги всех игроков, играющих через Steam. Чтобы добраться до первых мест, вам придется попотеть.",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 40)
            strings = new string[]
        {
            "Create your own office. Place the floor, build walls, and design the interior as you like. When you are ready, just enter the created map via freemode and show everyone who is the real boss there!",
            "Создайте свой собственный офис. Укладывайте пол, стройте стены, оформляйте интерьер по своему вкусу. Когда будете готовы - просто запускайте карту и покажите всем, кто тут босс!",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 46)
            strings = new string[]
        {
            "Finish the levels one after another, earn coins for the shop and experience points for leveling up, and unlock the best weapon and protection for your character.",
            "Проходите все уровни по порядку, зарабатывайте максимум очков, открывайте лучшее оружие и защиту для персонажа. Покажите всему миру - кто самый лучший боец в офисе!",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 47)
            strings = new string[]
        {
            "Fight in your created office. You can choose the mode and difficulty. Your items will not degrade however you will not earn any points, exp, or money.",
            "Побеждайте в своих офисах. Вы можете выбрать режим, сложность. Ваши предметы не будут изнашиваться. Правда, вы не будете зарабатывать очки, рейтинг, деньги и новые вещи.",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 106)
            strings = new string[]
        {
            "Click an item to equip it or to unequip it",
            "Нажмите на предмет, чтобы надеть или снять его",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 109)
            strings = new string[]
        {
            "Are you sure? " + "\n\n" +
            "\n\n" +
            "All unsaved progress will be lost when you leave the level",

            "Вы правда желаете покинуть уровень? " + "\n\n" +
            "\n\n" +
            "Весь несохраненный прогресс будет утерян.",

            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 111)
            strings = new string[]
        {
            "Use the control keys " + "\n" + "to select an element",
            "Используйте клавиши управления " + "\n" + "для выбора элемента",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 112)
            strings = new string[]
        {
            "Choose the game mode, difficulty level and map you have created in the editor",
            "Выберите режим игры, уровень сложности и карту, которую вы построили сами в редакторе.",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 152)
            strings = new string[]
        {
            "Congratulations! " + "\n\n" + "After a long and arduous series of battle you finally manages to be top dog of the office! " + "\n\n" + "Not only did you manage to keep your job but you are now the Big B.",

            "Поздравляем! " + "\n\n" + "После долгих и тяжелых битв вам все-таки удалось сохранить свое место в офисе. " + "\n\n" + "Более того, теперь все назвают вас новым Большим Б - боссом этого офиса!",

            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 132)
            strings = new string[]
        {
            "Welcome to Office Battle! Many workers will lose their job because a layoff is happening very soon in your office. That is why \"Big B\" decided to organize a competition and the winners gets to keep his job. But don’t think that it will be easy. \"Big B\" will test the worthy office champion himself from time to time. Now it is time for a tutorial section to learn the basics of the game.",
            "Добро пожаловать в Office Battle! Очень скоро в вашем офисе должны сократить штат и многие потеряют свою работу. Поэтому, \"Большой Б\" решает устроить соревнование, победители которого останутся на своих рабочих местах. Но не думайте, что это будет просто. Периодически, \"Большой Б\" сам будет проверять наиболее отличившихся. Сейчас вы пройдете небольшое обучение, чтобы лучше ознакомиться с основами",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 133)
            strings = new string[]
        {
            "You can control the main character either with the keyboard or with the gamepad. You can also remap the keys in the menu. Basic control keys: movement keys (ARROWS by default), kicks and punch (Q,W,E by default) as well as equipment quick select key (SPACE by default).",
            "Вы можете управлять главным персонажем как с клавиатуры, так и с геймпада. Вы также можете изменять и переназначать клавиши управления в меню. Основные элементы управления: перемещение (ARROWS по умолчанию), удары руками и ногами (Q,W,E по умолчанию), а также быстрый вызов инвентаря (SPACE по умолчанию).",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 134)
            strings = new string[]
        {
            "There are 5 game modes: " + "\n" +
            "Empty office – you can just walk around the empty office " + "\n" + 
            "Survival – survive for a certain amount of time against waves of office staff " + "\n" +
            "Office Capture –  capture several areas by holding back the enemy for a certain amount of time " + "\n" +
            "Last Man Standing – you have to knock out a defined number of office staff to win " + "\n" +
            "Big B – defeat the Big B – your boss",

            "Существует 5 игровых режимов: " + "\n\n" +
            "-\"Пустой офис\" – вы можете просто прогуляться по пустым комнатам " + "\n" +
            "-\"Последний герой\" – продержитесь определенное время в битве против сотрудников офиса " + "\n" +
            "-\"Захват офиса\" – удержите несколько точек в офисе, чтобы установить в нем свою власть " + "\n" +
            "-\"Великий воин\" – для победы нужно нокаутировать определенное число сотрудников офиса " + "\n" +
            "-\"Большой Б\" – победите Большого Б – самого босса ",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 135)
            strings = new string[]
        {
            "There are four difficulty levels in the game: " + "\n" +
            "Easy – The enemy assault without any weapon. The levels tend to be short and quick " + "\n" +
            "Medium – Enemies starts using simple weapon. Medium level length. " + "\n" +
            "Hard – Enemies starts coming in with shields. Levels are longer. " + "\n" +
            "Extreme – Enemies are fully armed and armored. Levels are very long.",

            "В игре существует четыре уровня сложности: " + "\n\n" +
            "-\"Легко\" – противники будут защищаться голыми руками, уровни быстро заканчиваются " + "\n" +
            "-\"Средне\" – противники используют простые виды оружия, уровни длятся недолго " + "\n" +
            "-\"Сложно\" – противники также носят щиты, продолжительная длительность уровней " + "\n" +
            "-\"Экстрим\" – противники в полной экипировке, крайне долгие уровни",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 136)
            strings = new string[]
        {
            "To survive longer you have to equip your hero and improve the level of his skills. For every level that you obtain you will get 1 skill point. You can upgrade any of 11 skills with these skill points. Every skill has 5 levels of upgrade.",
            "Чтобы долго оставаться в бою, вам придется развивать своего персонажа и повышать уровни его навыков. За каждый полученный уровень вы будете получать очко навыка, которое можно потратить на любой из 11 навыков. У каждого навыка есть 5 уровней развития. Также, новые навыки открываются по мере развития персонажа.",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 137)
            strings = new string[]
        {
            "All found or purchased items are placed in your inventory. Your hero can use these things from the inventory menu as well as by using the hot key for equipment (SPACE by default). Time will slow down while you are in the quick select menu. All equipment will eventually degrade until they break down.",
            "Все найденные или купленные предметы помещаются в ваш инвентарь. Во время игры вы можете надевать эти вещи на персонажа через инвентарь в меню, а также через быстрый инвентарь, который вызывается клавишей  (SPACE по умолчанию). Он поможет вам замедлить время, пока вы будете перебирать предметы по порядку. Но помните, что все вещи со временем изнашиваются. ",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 138)
            strings = new string[]
        {
            "You can use the shop and you can sell or fix things you found in the level there and buy more powerful weapon as well. All purchased items are in the perfect condition and last longer than the ones you get from fallen enemies. New items will be available for purchase as your hero level up.",
            "После окончания задания вы можете воспользоваться магазином в главном игровом меню. Новые предметы будут открываться вам по мере роста уровня вашего персонажа. Продавайте поношенные вещи, покупайте новые более мощные. Подготовьте своего персонажа к бою. Все купленные предметы имеют идеальное состояние и будут изнашиваться дольше, чем те, что вы отберете у побежденных противников. ",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 139)
            strings = new string[]
        {
            "If you are tired of playing Campaign mode, then the level editor offers some new possibility. Build office as you like. Place the floor, build walls, and dispose the items in the office. Saved offices are available in Freemode.",
            "Если вы устали играть в Кампанию, то опробуйте возможности Редактора уровней. Постройте офис так, как вам угодно. Кладите пол, стройте стены, расставляйте предметы по всему офису. Сохраненный офис можно в любой момент запустить через Свои офисы. ",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 1)
            strings = new string[]
        {
            "Language",
            "Язык игры",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 2)
            strings = new string[]
        {
            "Screen resolution",
            "Разрешение экрана",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 3)
            strings = new string[]
        {
            "Fullscreen",
            "На весь экран",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 4)
            strings = new string[]
        {
            "Graphics Quality",
            "Качество графики",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 5)
            strings = new string[]
        {
            "Bloom effect",
            "Эффект свечения",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 6)
            strings = new string[]
        {
            "Music Volume",
            "Громкость музыки",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 7)
            strings = new string[]
        {
            "SFX Volume",
            "Громкость SFX",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 8)
            strings = new string[]
        {
            "Speech Volume",
            "Громкость речи",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 9)
            strings = new string[]
        {
            "Controls",
            "Управление",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 148)
            strings = new string[]
        {
            "Display",
            "Монитор",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 149)
            strings = new string[]
        {
            "*May need restart",
            "*Возможен перезапуск",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 12)
            strings = new string[]
        {
            "On",
            "Вкл",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 13)
            strings = new string[]
        {
            "Off",
            "Выкл",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 14)
            strings = new string[]
        {
            "Minimum",
            "Минимум",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 15)
            strings = new string[]
        {
            "Medium",
            "Средне",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 16)
            strings = new string[]
        {
            "Maximum",
            "Максимум",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 11)
            strings = new string[]
        {
            "Settings",
            "Настройки",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 25)
            strings = new string[]
        {
            "Exit",
            "Выход",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 27)
            strings = new string[]
        {
            "Account",
            "Профиль",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 28)
            strings = new string[]
        {
            "Shop",
            "Магазин",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 29)
            strings = new string[]
        {
            "Customize",
            "Персонаж",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 30)
            strings = new string[]
        {
            "Ranking",
            "Рейтинг",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 37)
            strings = new string[]
        {
            "Editor",
            "Редактор",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 38)
            strings = new string[]
        {
            "Play Game",
            "Играть",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 39)
            strings = new string[]
        {
            "Launch Editor",
            "Редактор офиса",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 44)
            strings = new string[]
        {
            "Campaign",
            "Кампания",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 45)
            strings = new string[]
        {
            "Free mode",
            "Свои офисы",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 102)
            strings = new string[]
        {
            "Statistics",
            "Статистика",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else 

        if (TextID == 123)
            strings = new string[]
        {
            "Help",
            "Подсказки",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 10)
            strings = new string[]
        {
            "Apply",
            "Применить",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 49)
            strings = new string[]
        {
            "Play game",
            "Начать игру",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 103)
            strings = new string[]
        {
            "Continue",
            "Продолжить",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 104)
            strings = new string[]
        {
            "Inventory",
            "Инвентарь",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 105)
            strings = new string[]
        {
            "Skills",
            "Навыки",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 141)
            strings = new string[]
        {
            "Restart",
            "Заново",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 36)
            strings = new string[]
        {
            "LVL",
            "УРОВ",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 70)
            strings = new string[]
        {
            "LEVEL",
            "УРОВ",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 88)
            strings = new string[]
        {
            "exp",
            "очк",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 92)
            strings = new string[]
        {
            "HP",
            "ОЗ",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else
                   if (TextID == 107)
            strings = new string[]
        {
            "Empty",
            "Пусто",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 108)
            strings = new string[]
        {
            "Skill points:",
            "Очков навыка:",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 110)
            strings = new string[]
        {
            "BLOCKED",
            "БЛОК",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 127)
            strings = new string[]
        {
            "Progress:",
            "Прогресс:",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 142)
            strings = new string[]
        {
            "Hair color",
            "Цвет волос",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 143)
            strings = new string[]
        {
            "Skin color",
            "Цвет кожи",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 144)
            strings = new string[]
        {
            "Shirt",
            "Футболка",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 145)
            strings = new string[]
        {
            "Pants",
            "Штаны",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 146)
            strings = new string[]
        {
            "Shoes",
            "Обувь",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 158)
            strings = new string[]
        {
            "Glasses",
            "Очки",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 150)
            strings = new string[]
        {
            "Reward",
            "Награда",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 151)
            strings = new string[]
        {
            "No levels",
            "Уровней нет",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 153)
            strings = new string[]
        {
            "Fix this item",
            "Отремонтировать предмет",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 154)
            strings = new string[]
        {
            "Sell this item",
            "Продать предмет",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 155)
            strings = new string[]
        {
            "Fix",
            "Ремонт",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 156)
            strings = new string[]
        {
            "Sell",
            "Продать",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 157)
            strings = new string[]
        {
            "No ranking",
            "Без рейтинга",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 159)
            strings = new string[]
        {
            "Sell all",
            "Продать все",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 160)
            strings = new string[]
        {
            "Sell all items",
            "Продать все",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 161)
            strings = new string[]
        {
            "Yes",
            "Да",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 162)
            strings = new string[]
        {
            "Do you really want to load level?",
            "Вы правда хотите загрузить уровень?",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 163)
            strings = new string[]
        {
            "Do you really want to delete level?",
            "Вы правда хотите удалить уровень?",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 17)
            strings = new string[]
        {
            "Forward",
            "Движение вперед",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 18)
            strings = new string[]
        {
            "Backward",
            "Движение назад",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 19)
            strings = new string[]
        {
            "Right",
            "Движение вправо",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 20)
            strings = new string[]
        {
            "Left",
            "Движение влево",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 21)
            strings = new string[]
        {
            "Left Hook",
            "Удар левой",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 22)
            strings = new string[]
        {
            "Right Hook",
            "Удар правой",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 23)
            strings = new string[]
        {
            "Kick",
            "Пинок",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 24)
            strings = new string[]
        {
            "Fast Equip",
            "Быстрый инвентарь",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

        if (TextID == 147)
            strings = new string[]
        {
            "Menu/Pause",
            "Меню/Пауза",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else


            if (TextID == 41)
            strings = new string[]
        {
            "Place",
            "Место",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 42)
            strings = new string[]
        {
            "Player name",
            "Имя игрока",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 43)
            strings = new string[]
        {
            "Points",
            "Рейтинг",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 50)
            strings = new string[]
        {
            "Created and published by Kestrel Forge Games™ " +
            "\n\n" + "Office Battle™ , 2015",

            "Разработано и опубликовано Kestrel Forge Games " +
            "\n\n" + "Office Battle™ , 2015",

            "Created and published by Kestrel Forge Games™ " +
            "\n\n" + "Office Battle™ , 2015",

            "Created and published by Kestrel Forge Games™ " +
            "\n\n" + "Office Battle™ , 2015",

            "Created and published by Kestrel Forge Games™ " +
            "\n\n" + "Office Battle™ , 2015"
        }; else

            if (TextID == 51)
            strings = new string[]
        {
            "Mode:",
            "Режим:",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 52)
            strings = new string[]
        {
            "no",
            "нет",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 53)
            strings = new string[]
        {
            "show",
            "показ.",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 54)
            strings = new string[]
        {
            "hide",
            "скрыт.",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 55)
            strings = new string[]
        {
            "Floors",
            "Полы",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 56)
            strings = new string[]
        {
            "Walls:",
            "Стены",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 57)
            strings = new string[]
        {
            "Objects",
            "Объекты",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 58)
            strings = new string[]
        {
            "Doorways",
            "Проемы",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 59)
            strings = new string[]
        {
            "Save",
            "Сохранить",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 60)
            strings = new string[]
        {
            "Cancel",
            "Отмена",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 128)
            strings = new string[]
        {
            "EXIT",
            "ВЫХОД",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 129)
            strings = new string[]
        {
            "SAVE",
            "СОХР",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 130)
            strings = new string[]
        {
            "LOAD",
            "ЗАГР",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 131)
            strings = new string[]
        {
            "CLEAR",
            "СБРОС",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 61)
            strings = new string[]
        {
            "Input the title",
            "Введите название",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 62)
            strings = new string[]
        {
            "Title is OK",
            "Есть название",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 63)
            strings = new string[]
        {
            "Bare level (less than 5 grids)",
            "Слишком маленький уровень (не меньше 5 ячеек)",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 64)
            strings = new string[]
        {
            "Enough level grids",
            "Достаточно ячеек уровня",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 65)
            strings = new string[]
        {
            "Too little walls on the level (not less than 5 walls on the level)",
            "Слишком мало стен на уровне (не менее 5 стен на уровне)",
            string.Empty,
            string.Empty,
            string.Empty,

        }; else

            if (TextID == 66)
            strings = new string[]
        {
            "Enough walls on the level",
            "Достаточно стен на уровне",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 67)
            strings = new string[]
        {
            "You have less than 5 items on the level. Please add more",
            "У вас меньше 5 вещей на уровне, постарайтесь наполнить его лучше",
            string.Empty,
            string.Empty,
            string.Empty,
        }; else

            if (TextID == 68)
            strings = new string[]
        {
            "Enough objects on the level",
            "Достаточно объектов на уровне",
            "",
            "",
            ""
        }; else

            if (TextID == 71)
            strings = new string[]
        {
            "+ New weapon",
            "+ Новое оружие",
            "",
            "",
            ""
        }; else

            if (TextID == 72)
            strings = new string[]
        {
            "+ New helmet",
            "+ Новый шлем",
            "",
            "",
            ""
        }; else

            if (TextID == 73)
            strings = new string[]
        {
            "+ New shield",
            "+ Новый щит",
            "",
            "",
            ""
        }; else

            if (TextID == 74)
            strings = new string[]
        {
            "2x Knockout Combo +15 exp",
            "2x Серия нокаутов +15 оп.",
            "",
            "",
            ""
        }; else

            if (TextID == 75)
            strings = new string[]
        {
            "3x Knockout Combo +20 exp",
            "3x Серия нокаутов +20 оп.",
            "",
            "",
            ""
        }; else

            if (TextID == 76)
            strings = new string[]
        {
            "4x Knockout Combo +25 exp",
            "4x Серия нокаутов +25 оп.",
            "",
            "",
            ""
        }; else

            if (TextID == 77)
            strings = new string[]
        {
            "5x Knockout Combo +30 exp",
            "5x Серия нокаутов +30 оп.",
            "",
            "",
            ""
        }; else

            if (TextID == 78)
            strings = new string[]
        {
            "Knock them all out!",
           "Задай им всем жару!",
            "",
            "",
            ""
        }; else

            if (TextID == 79)
            strings = new string[]
        {
            "Critical damage!",
            "Критический урон!",
            "",
            "",
            ""
        }; else

            if (TextID == 80)
            strings = new string[]
        {
            "It went so well...",
            "Все так хорошо начиналось...",
            "",
            "",
            ""
        }; else

            if (TextID == 81)
            strings = new string[]
        {
            "Who’s your daddy now?",
            "Ну и кто тут босс?",
            "",
            "",
            ""
        }; else

            if (TextID == 82)
            strings = new string[]
        {
            "Weapon is broken",
            "Оружие неисправно",
            "",
            "",
            ""
        }; else

            if (TextID == 83)
            strings = new string[]
        {
            "Helmet is broken",
            "Шлем неисправен",
            "",
            "",
            ""
        }; else

            if (TextID == 84)
            strings = new string[]
        {
            "Shield is broken",
            "Щит неисправен",
            "",
            "",
            ""
        }; else

            if (TextID == 85)
            strings = new string[]
        {
            "+1 coin",
            "+1 монета",
            "",
            "",
            ""
        }; else

            if (TextID == 86)
            strings = new string[]
        {
            "To the moon! +50 exp",
            "Полет в космос! +50 оп.",
            "",
            "",
            ""
        }; else

            if (TextID == 87)
            strings = new string[]
        {
            "New level!",
            "Новый уровень!",
            "",
            "",
            ""
        }; else

            if (TextID == 69)
            strings = new string[]
        {
            "Free gameplay mode",
            "Свободный режим игры",
            "",
            "",
            ""
        }; else

            if (TextID == 89)
            strings = new string[]
        {
            "Remaining enemies",
            "Осталось побить",
            "",
            "",
            ""
        }; else

            if (TextID == 90)
            strings = new string[]
        {
            "Offices left to hold",
            "Захватить точек",
            "",
            "",
            ""
        }; else

            if (TextID == 91)
            strings = new string[]
        {
            "Boss health",
            "Здоровье босса",
            "",
            "",
            ""
        }; else

        if (TextID == 124)
        strings = new string[]
        {
            "Pick up weapon and helmet",
            "Поднимите оружие и шлем",
            "",
            "",
            ""
        }; else

        if (TextID == 125)
        strings = new string[]
        {
            "Defeat all enemies",
            "Одолейте противников",
            "",
            "",
            ""
        }; else

        if (TextID == 126)
        strings = new string[]
        {
            "Hold the specified office",
            "Захватите обозначенный офис",
            "",
            "",
            ""
        }; else

        if (TextID == 140)
        strings = new string[]
        {
            "Stay alive",
            "Продержитесь",
            "",
            "",
            ""
        }; else

            if (TextID == 93)
            strings = new string[]
        {
            "LET'S ROCK!",
            "ПОГНАЛИ!",
            "",
            "",
            ""
        }; else

            if (TextID == 94)
            strings = new string[]
        {
            "WASTED!",
            "ПРОИГРАЛ!",
            "",
            "",
            ""
        }; else

            if (TextID == 95)
            strings = new string[]
        {
            "WIN!",
            "ПОБЕДА!",
            "",
            "",
            ""
        }; else

            if (TextID == 96)
            strings = new string[]
        {
            "Knockouts",
            "Нокауты",
            "",
            "",
            ""
        }; else

            if (TextID == 97)
            strings = new string[]
        {
            "Knockout combo",
            "Серии нокаутов",
            "",
            "",
            ""
        }; else

            if (TextID == 98)
            strings = new string[]
        {
            "Collected coins",
            "Собранные монеты",
            "",
            "",
            ""
        }; else

            if (TextID == 99)
            strings = new string[]
        {
            "\"To the moon\"",
            "\"Полеты в космос\"",
            "",
            "",
            ""
        }; else

            if (TextID == 100)
            strings = new string[]
        {
            "Bonus Point Multiplier",
            "Бонус очков рейтинга",
            "",
            "",
            ""
        }; else

            if (TextID == 101)
            strings = new string[]
        {
            "Total",
            "ВСЕГО",
            "",
            "",
            ""
        }; else

            if (TextID == 113)
            strings = new string[]
        {
            "Empty office",
            "Пустой офис",
            "",
            "",
            ""
        }; else

            if (TextID == 114)
            strings = new string[]
        {
            "Survival",
            "Выживание",
            "",
            "",
            ""
        }; else

            if (TextID == 115)
            strings = new string[]
        {
            "Office Capture",
            "Захват офиса",
            "",
            "",
            ""
        }; else

            if (TextID == 116)
            strings = new string[]
        {
            "Last Man Standing",
            "Последний герой",
            "",
            "",
            ""
        }; else

            if (TextID == 117)
            strings = new string[]
        {
            "Big B",
            "Большой Б",
            "",
            "",
            ""
        }; else

        if (TextID == 122)
            strings = new string[]
        {
            "Tutorial",
            "Тренировка",
            "",
            "",
            ""
        }; else

            if (TextID == 118)
            strings = new string[]
        {
            "Easy",
            "Легко",
            "",
            "",
            ""
        }; else

            if (TextID == 119)
            strings = new string[]
        {
            "Medium",
            "Средне",
            "",
            "",
            ""
        }; else

            if (TextID == 120)
            strings = new string[]
        {
            "Hard",
            "Сложно",
            "",
            "",
            ""
        }; else

            if (TextID == 121)
            strings = new string[]
        {
            "Extreme",
            "Экстрим",
            "",
            "",
            ""
        }; else

        if (TextID == 164)
            strings = new string[]
        {
            "",
            "",
            "",
            "",
            ""
        }; else

        if (TextID == 165)
            strings = new string[]
        {
            "",
            "",
            "",
            "",
            ""
        }; else

        if (TextID == 166)
            strings = new string[]
        {
            "",
            "",
            "",
            "",
            ""
        }; else

        if (TextID == 167)
        strings = new string[]
        {
            "",
            "",
            "",
            "",
            ""
        };

        // The last branch has no else, so control always reaches this selection after the chain.
        // Example: TextID 38 with language_id 2 gives strings[1], and with language_id 4 it gives
        // strings[3], an empty string. TextID 50 is the only row whose slots 2–4 are filled, with
        // copies of the English credit line, so it alone shows text for language_id 3–5. A
        // language_id outside 0–5 throws here.
        if (GraphicSettings.language_id != 0)
            ret = strings[GraphicSettings.language_id - 1];
        else
            ret = strings[0];

        // Returned to DisplayTranslatedTextUI or any other caller; null means the ID is not in the
        // chain.
        return ret;
    }

}
