/*
 * Maps integer card or hero IDs, and campaign stage numbers, to display text in the language held
 * by UserProfile.CurrentLanguage. Every method is a two-level switch: the outer level picks the
 * entry by the integer argument, the inner level picks the string by the current language, and a
 * literal is returned directly with no formatting. The class keeps no fields, so each call
 * re-reads the language and no call order is needed. Unknown IDs or unlisted languages give
 * string.Empty, except the stage lookup, which can give "AI", and the battle formation lookup,
 * which gives an empty list.
 */
namespace Singleplayer
{
    using System.Collections.Generic;

    /// <summary>
    /// Campaign game specific in-Game text provider.
    /// </summary>
    public static class CampaignGameTexts
    {
        /// <summary>
        /// Get Hero names for Hero IDs with current language.
        /// </summary>
        /// <param name="id_"> ID.</param>
        /// <returns> Hero name.</returns>
        public static string GetHeroNameForCurrentLanguage(int id_)
        {
            // The outer switch matches id_ exactly against integer constants; the case labels are
            // not in numeric order, and order has no effect on which case is chosen. C# rejects
            // two identical case labels at compile time, so each ID can have only one section
            // here. C# also forbids falling from one section into the next, so every section must
            // end in a return, as every inner language switch below does. When adding an ID, copy
            // a whole section and give it a new label.
            switch (id_)
            {
                // ID 3182 has text for EN, FAR, RU, HE and POR only. Trace: id_ 3182 with
                // CurrentLanguage EN matches this case, the inner switch matches EN and returns
                // the English literal; with GER or FR the inner switch reaches its default and
                // returns string.Empty. The same ID also has entries in
                // GetAbilityHistoryTicketForCurrentLanguage and GetDescriptionForCurrentLanguage,
                // whose English text begins with this same name.
                case 3182:
                    {
                        // UserProfile.CurrentLanguage is read here on every call rather than
                        // cached, so a language change made between two calls is reflected by the
                        // second call; a string already handed to a caller does not change with
                        // it.
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Leyana, The Spellweaver";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "لیانا، ساحره";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Лэйана, Чародейка";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "ליאנה המכשפת";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Leyana, A Tecelã de Magias";
                                }
                            // The default branch catches every language value not named above,
                            // which for this ID includes GER and FR, and returns string.Empty
                            // rather than falling back to English; callers get an empty name, not
                            // an exception.
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3183 follows the same five-language pattern as 3182, so GER and FR return
                // string.Empty. Its English text is reused, with a suffix, in the ticket lookup
                // for 3183, and the ID also has a passive-ability description in
                // GetDescriptionForCurrentLanguage.
                case 3183:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Lenora, the Binder";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "لنورا، حیات بخش";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Леонора, Захватчица";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "לנורה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Lenora, A Dobradora";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3184 covers EN, FAR, RU, HE and POR; any other language, GER and FR included,
                // falls through to the default and gives string.Empty. The ticket and description
                // lookups also have cases for 3184, so a rename here has to be carried into those
                // literals by hand.
                case 3184:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Lauriel, The Firstborn";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "لوریال، اولین متولد";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Лориэль, Первенец";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "לאוריאל הראשונה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Lauriel, O Primogênito";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3187 is the first entry in this method with explicit GER and FR cases. Those
                // two branches return the same literal as EN, so a German or French profile sees
                // the English name for this ID instead of the empty string most other IDs give for
                // those languages.
                case 3187:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Amateur Burglar";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "دزد ناشی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Взломщик-любитель";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "גנב חובב";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Ladrão de Galinhas";
                                }
                            // GER returns the English literal here; without this case GER would
                            // reach the default below and yield string.Empty.
                            case UserProfile.LanguageType.GER:
                                {
                                    return "Amateur Burglar";
                                }
                            // FR likewise returns the English literal, keeping French output
                            // non-empty for this ID.
                            case UserProfile.LanguageType.FR:
                                {
                                    return "Amateur Burglar";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3188 has the same seven-language layout as 3187, with GER and FR returning
                // the English literal. Its description in GetDescriptionForCurrentLanguage, by
                // contrast, has no GER or FR case, so for those two languages the name is English
                // text while the description is empty.
                case 3188:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Street Charlatan";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "شارلاتان خیابانی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Уличный шарлатан";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "שרלטן";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Charlatão das Ruas";
                                }
                            // As with 3187, the GER branch repeats the EN literal rather than
                            // leaving German output empty.
                            case UserProfile.LanguageType.GER:
                                {
                                    return "Street Charlatan";
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return "Street Charlatan";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3189 appears only in this method: GetAbilityHistoryTicketForCurrentLanguage
                // and GetDescriptionForCurrentLanguage have no case for it, so for 3189 they
                // return string.Empty in every language while this method returns a name for EN,
                // FAR, RU, HE and POR.
                case 3189:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Pirate";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "دزد دریایی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Пират";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "פיראט";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Pirata";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3190 is one of two IDs, with 3192, that
                // GetBattleFormationDescriptionsForCurrentLanguage fills with entries; the
                // description lookup also has a "Battle Formation" text for it. Here it follows
                // the five-language pattern, so GER and FR give string.Empty.
                case 3190:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Thief";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "سارق";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Вор";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "גנב";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Ladrão";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3191 has a name in five languages here and a description in
                // GetDescriptionForCurrentLanguage, while its case in the ticket lookup returns
                // string.Empty for every language. A caller building a history line for 3191
                // therefore gets an empty ticket even when this name is non-empty.
                case 3191:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Lieutenant Lloyd";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "ستوان لیولد";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Лейтенант Ллойд";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "סגן לויד";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Tenente Loyde";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3195 has a name for EN, FAR, RU, HE and POR. Its ticket case returns only
                // empty strings, and its description mentions Firewall, Blizzard and Thunderstorm,
                // which are the same spell names used in the 2036 and 3036 descriptions.
                case 3195:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "War Machine";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "ماشین جنگی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Воитель";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "מכשיר מלחמה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Máquina de Guerra";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3196 follows the five-language layout; GER and FR hit the default. Like 3195,
                // its ticket case returns string.Empty throughout, so only the name and
                // description carry text for this ID.
                case 3196:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Lousy Slinger";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "لوسی سنگ انداز";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Грязный слингер";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "צלף עלוב";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Atirador Frustrado";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3197 has a name in five languages. In the ticket lookup it returns text for
                // EN, FAR and POR but an empty string for RU and HE, so in those two languages a
                // ticket for 3197 is empty although the name here is not.
                case 3197:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Fire Squad";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "جوخه آتش";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Отряд огня";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "יחידת אש";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Esquadrão de Fogo";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3198 has a five-language name here. Its ticket case, unlike this one, has
                // explicit RU, HE, GER and FR branches that all return the English ticket text, so
                // coverage of the two lookups for this ID differs by language.
                case 3198:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Feral Master";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "استاد وحشی گری";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Дикий мастер";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "מאסטר פרוע";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Mestre das Feras";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3199 has no case in the ticket or description lookups, so for 3199 those
                // methods always return string.Empty; this method is the only one that returns
                // text for it.
                case 3199:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Ranger";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "رنجر";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Рейнджер";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "שומר יערות";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Vagante";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3201 has a name here and a description in GetDescriptionForCurrentLanguage
                // but no ticket case, so GetAbilityHistoryTicketForCurrentLanguage returns
                // string.Empty for it from its final return.
                case 3201:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Armorsmith";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "زره ساز";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Мастер брони";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "נפח שריון";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Armeiro";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3202 follows the five-language pattern here. The ticket lookup for 3202 adds
                // GER and FR branches that return English text, so for German and French the
                // ticket is non-empty while this name is empty.
                case 3202:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Logistics Officer";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "افسر تدارکات";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Офицер службы тыла";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קצין לוגיסטיקה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Oficial de Logística";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3203 has a five-language name. In the ticket lookup, RU, HE, GER and FR
                // return the English ticket text, and in the description lookup HE returns
                // string.Empty, so each lookup has its own language coverage for this ID.
                case 3203:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Squire";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "ارباب";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Оруженосец";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "נושא כלים";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Escudeiro";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3204 has only a name: neither the ticket lookup nor the description lookup
                // has a case for it, so both return string.Empty for 3204 regardless of language.
                case 3204:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Negotiator";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "مشاور";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Переговорщик";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "מומחה למשא ומתן";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Negociador";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3205 has a five-language name here and a description in
                // GetDescriptionForCurrentLanguage; there is no ticket case for it.
                case 3205:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Undertaker";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "مقام مسئول";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Могильщик";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קברן";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Coveiro";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3206 has a name in five languages. Its ticket text states a fixed amount of 2
                // Power, matching the "Give 2 Power" wording of its EN description, so a change to
                // that amount has to be made in both literals.
                case 3206:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Doomcaller";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "حاکم";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Призыватель рока";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קורא לאבדון";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Agourador";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3207 has a five-language name; its description in
                // GetDescriptionForCurrentLanguage is a single bold keyword. There is no ticket
                // case for it.
                case 3207:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Black Guard";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "گارد سیاهبوش";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Черная стража";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "שומר שחור";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Guardião Negro";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3192 sits after 3207 rather than in numeric order; since switch matching is
                // by value, its position does not matter. It is the second of the two IDs that
                // GetBattleFormationDescriptionsForCurrentLanguage fills with two entries each.
                case 3192:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Fire Shot";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "شلیک آتش";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Выстрел";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "יריית אש";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Tiro de Fogo";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3193 has a five-language name and a description that targets a Basic enemy
                // Unit; no ticket case exists, so its ticket is always empty.
                case 3193:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Illusion";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "توهم";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Иллюзия";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "אשליה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Ilusão";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3194 has a five-language name. Its description in
                // GetDescriptionForCurrentLanguage opens with a Battle Formation label, yet
                // GetBattleFormationDescriptionsForCurrentLanguage has no case for 3194 and
                // returns an empty list for it.
                case 3194:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Warmarch";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "گرمابه";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Военный марш";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "צעידת מלחמה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Marcha de Guerra";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3200 has a five-language name. Its ticket text repeats this EN name for RU as
                // well, while HE gets string.Empty there; here RU and HE each have their own text.
                case 3200:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Wave of Power";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "موج قدرت";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Волна силы";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "גל של כוח";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Onda de Poder";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // IDs in the 2000 range start here. ID 2010's five strings are the same literals
                // GetNameForAIForCurrentStage returns for stage 1 in EN, FAR, RU, HE and POR; the
                // stage lookup additionally returns string.Empty for GER and FR explicitly, which
                // this method reaches through its default.
                case 2010:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Guildmaster Larken";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "رییس انجمن لارکن";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Ларкен, Мастер гильдии";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "לארקן מנהיג האחוה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Mestre da Guilda Larken";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2029 matches stage 2 of GetNameForAIForCurrentStage in all five languages.
                // The POR branch returns the same literal as EN.
                case 2029:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Kathris Arrowfel";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "کاتریس آروفل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Кэтрис Эрроуфел";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קטריס חץ רעל";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Kathris Arrowfel";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2025 matches stage 3 of the stage lookup in all five languages. Its
                // description in GetDescriptionForCurrentLanguage gives a passive bonus of +1
                // Power to Human Units.
                case 2025:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Captain Barnes";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "کاپیتان بارنس";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Капитан Барнс";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קפטן ברנס";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Capitão Barnes";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2145 matches stage 5 of the stage lookup. As with 2029, POR returns the same
                // literal as EN.
                case 2145:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Lady Lafayette";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "خانم لافایتی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Леди Лафайет";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "ליידי לפאייט";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Lady Lafayette";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2077 matches stage 10 of the stage lookup for EN, FAR, RU and POR; for HE the
                // stage lookup returns string.Empty while this method returns a Hebrew name, so
                // the two can give different results for the same character.
                case 2077:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Prince Vangharr";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "پرنس ونگار";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Принц  Вангхарр";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "הנסיך ונגאר";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Príncipe Vangharr";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2079 and ID 3079 further down return the same EN literal but different FAR,
                // RU, HE and POR literals. Stage 7 of GetNameForAIForCurrentStage returns this
                // case's FAR, RU and POR strings, but a shorter EN string and an empty HE string.
                case 2079:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Aggmon, The Butcher";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "قصاب";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Мясник";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "הקצב";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Carniceiro";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3035 returns exactly the same literal in every language as ID 2035 below. A
                // switch matches one exact value per label, so each ID carries its own copy, and
                // an edit to one copy does not reach the other.
                case 3035:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Primordial Watcher";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "دیده بان اصلی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Смотрящий";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "הצופה העליון";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Vigia Primordial";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2035 duplicates the 3035 strings language for language; the stage lookup
                // returns these strings for stage 12, except that HE there is string.Empty.
                case 2035:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Primordial Watcher";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "دیده بان اصلی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Смотрящий";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "הצופה העליון";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Vigia Primordial";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2037 and ID 3037 return identical strings in all five languages. POR starts
                // with a lowercase letter in both copies and in the stage 13 text, so any change
                // in casing has to be repeated in every copy.
                case 2037:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Lady of the Lake";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "بانوی برکه";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Леди Озера";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "הגברת על האגם";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "a Senhora do Lago";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3037 repeats the 2037 strings. Unlike 2037, it has real text in the ticket
                // lookup, while 2037's ticket case returns empty strings only.
                case 3037:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Lady of the Lake";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "بانوی برکه";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Леди Озера";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "הגברת על האגם";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "a Senhora do Lago";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2040 matches stage 14 of GetNameForAIForCurrentStage for EN, FAR, RU and POR;
                // the stage lookup returns string.Empty for HE.
                case 2040:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "King of the Jungle";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "پادشاه جنگل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Король джунглей";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "מלך הג'ונגל";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Rei da Selva";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2036 and ID 3036 below return the same strings in every language, and stage
                // 15 of the stage lookup reuses them except for HE.
                case 2036:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Heart of the Forest";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "قلب جنگل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Сердце леса";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "לב היער";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Coração da Floresta";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3036 repeats the 2036 strings here; the two IDs differ in the description
                // lookup, where 3036 is one of only two entries that have HE text.
                case 3036:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Heart of the Forest";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "قلب جنگل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Сердце леса";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "לב היער";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Coração da Floresta";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3079 shares its EN literal with 2079 above, but its other four literals
                // differ from those of 2079. Its description is an Active ability, while 2079's is
                // a Passive one.
                case 3079:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Aggmon, The Butcher";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "آگمان، قصاب";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Аггмон-мясник";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "אגמון, הקצב";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Aggmon, O Açougueiro";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3091 and ID 2091 further down return identical strings here, and stage 8 of
                // GetNameForAIForCurrentStage returns the same strings for all five languages. In
                // the description lookup the two IDs have different texts.
                case 3091:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Yaggrasil";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "یاگراسیل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Ягграсилa";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "יאגרסיל";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Yaggrasil";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 3126 has a five-language name and a description that summons a copy of a
                // targeted enemy Unit; no ticket case exists.
                case 3126:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Replicate";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "تکثیر";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Дубликат";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "שכפול";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Replicar";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2095 matches stage 6 of the stage lookup for EN, FAR, RU and POR; the stage
                // lookup gives string.Empty for HE. Its ticket text names a fixed gain of 4 Power,
                // the same figure its EN description uses.
                case 2095:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Nightcrawler";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "خزنده شب";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Крадущийся во тьме";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "חיית הלילה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Espreitador Noturno";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2091 repeats the 3091 strings in every language, so both IDs display the same
                // name.
                case 2091:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Yaggrasil";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "یاگراسیل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Ягграсилa";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "יאגרסיל";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Yaggrasil";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2092 matches stage 11 of the stage lookup only for EN, FAR and POR; the stage
                // lookup returns string.Empty for RU and HE while this method has text for both.
                case 2092:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Elder Sisters";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "خواهران ارشد";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Сестрички";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "האחיות הזקנות";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "As Irmãs Anciãs";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2008 matches stage 4 of GetNameForAIForCurrentStage in all five languages, HE
                // included. Its description is the only plain-sentence description without bold
                // tags.
                case 2008:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Karsus the Alchemist";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "کرسوس کیمیاگر";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Алхимик Карсус";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קרסוס הרוקח";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Karsus, o Alquimista";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // ID 2103 matches stage 9 of the stage lookup for EN, FAR, RU and POR; HE text
                // exists only here.
                case 2103:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Reaper Morticos";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "مورتیکوس دروگر";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Жнец Мортикос";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "מורטיקוס הקוצר";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Ceifador Morticos";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // Any id_ without a case, including 0, negative values and IDs present only in
                // other lookups, ends here and yields string.Empty, so callers should treat an
                // empty result as "no name available" rather than expect an exception.
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Gets the name for the AI for current stage.
        /// </summary>
        /// <returns> Hero name.</returns>
        public static string GetNameForAIForCurrentStage(int stage_)
        {
            // stage_ is matched against 1 to 15. Any other value, such as 0, 16 or a negative
            // number, matches no case; there is no outer default, so control leaves the switch and
            // reaches the final return "AI". Trace: stage_ 16 with EN returns "AI"; stage_ 1 with
            // EN returns the EN stage 1 name.
            switch (stage_)
            {
                // Stage 1 returns the same five literals as ID 2010 in
                // GetHeroNameForCurrentLanguage. Unlike that method, this inner switch names GER
                // and FR explicitly and returns string.Empty for them, so German and French yield
                // an empty string, not "AI".
                case 1:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Guildmaster Larken";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "رییس انجمن لارکن";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Ларкен, Мастер гильдии";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "לארקן מנהיג האחוה";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Mestre da Guilda Larken";
                                }
                            // Returning string.Empty here is what separates GER from an unknown
                            // language: without this case GER would hit the default, break out of
                            // both switches and get "AI".
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            // The default here only breaks out of the inner language switch; it is
                            // reached just for language values other than the seven named above.
                            default:
                                {
                                    break;
                                }
                        }

                        // This break leaves the outer stage switch, so an unnamed language value
                        // for a valid stage ends at the final return and yields "AI". Trace: stage
                        // 1 with a language outside the seven goes default, then this break, then
                        // returns "AI".
                        break;
                    }
                // Stage 2 returns ID 2029's five literals, including the POR branch that repeats
                // the English name; GER and FR return string.Empty.
                case 2:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Kathris Arrowfel";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "کاتریس آروفل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Кэтрис Эрроуфел";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קטריס חץ רעל";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Kathris Arrowfel";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 3 returns ID 2025's five literals; GER and FR give string.Empty and any
                // other language value gives "AI".
                case 3:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Captain Barnes";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "کاپیتان بارنس";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Капитан Барнс";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קפטן ברנס";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Capitão Barnes";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 4 returns ID 2008's strings, and like stages 1 to 3, 5 and 8 it still has
                // a non-empty HE branch.
                case 4:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Karsus the Alchemist";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "کرسوس کیمیاگر";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Алхимик Карсус";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "קרסוס הרוקח";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Karsus, o Alquimista";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 5 returns ID 2145's strings in all five languages, with POR repeating the
                // English literal.
                case 5:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Lady Lafayette";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "خانم لافایتی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Леди Лафайет";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "ליידי לפאייט";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Lady Lafayette";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // From stage 6 on, most stages return string.Empty for HE. Stage 6 gives ID 2095's
                // strings for EN, FAR, RU and POR, while GetHeroNameForCurrentLanguage has an HE
                // name for 2095.
                case 6:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Nightcrawler";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "خزنده شب";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Крадущийся во тьме";
                                }
                            // HE returns string.Empty explicitly, so a Hebrew profile gets an
                            // empty name rather than the "AI" fallback.
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Espreitador Noturno";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 7 returns the FAR, RU and POR strings of ID 2079, but its EN literal is
                // shorter than 2079's EN name, and HE gives string.Empty. Callers comparing this
                // result with a hero-name lookup will not get equal strings in EN.
                case 7:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Butcher";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "قصاب";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Мясник";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Carniceiro";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 8 returns the same strings as IDs 2091 and 3091 for all five languages, HE
                // included, and string.Empty for GER and FR.
                case 8:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Yaggrasil";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "یاگراسیل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Ягграсилa";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "יאגרסיל";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Yaggrasil";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 9 returns ID 2103's EN, FAR, RU and POR strings; HE, GER and FR give
                // string.Empty.
                case 9:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Reaper Morticos";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "مورتیکوس دروگر";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Жнец Мортикос";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Ceifador Morticos";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 10 returns ID 2077's EN, FAR, RU and POR strings; HE, GER and FR give
                // string.Empty.
                case 10:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Prince Vangharr";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "پرنس ونگار";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Принц  Вангхарр";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Príncipe Vangharr";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 11 has text for EN, FAR and POR only; RU, HE, GER and FR all return
                // string.Empty, so four of the seven named languages give an empty name here.
                case 11:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Elder Sisters";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "خواهران ارشد";
                                }
                            // RU returns string.Empty for this stage although ID 2092 has an RU
                            // name in GetHeroNameForCurrentLanguage.
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "As Irmãs Anciãs";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 12 returns the strings shared by IDs 2035 and 3035 for EN, FAR, RU and
                // POR; HE, GER and FR give string.Empty.
                case 12:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Primordial Watcher";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "دیده بان اصلی";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Смотрящий";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Vigia Primordial";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 13 returns the strings shared by IDs 2037 and 3037, keeping the lowercase
                // POR literal; HE, GER and FR give string.Empty.
                case 13:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Lady of the Lake";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "بانوی برکه";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Леди Озера";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "a Senhora do Lago";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 14 returns ID 2040's EN, FAR, RU and POR strings; HE, GER and FR give
                // string.Empty.
                case 14:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "King of the Jungle";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "پادشاه جنگل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Король джунглей";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Rei da Selva";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                // Stage 15, the highest matched stage, returns the strings shared by IDs 2036 and
                // 3036 for EN, FAR, RU and POR; HE, GER and FR give string.Empty.
                case 15:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Heart of the Forest";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "قلب جنگل";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Сердце леса";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Coração da Floresta";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
            }

            // Reached only when stage_ is outside 1 to 15 or the language is none of the seven
            // named values; every other path has already returned a literal or string.Empty. The
            // result is therefore never null and never empty on this path.
            return "AI";
        }

        /// <summary>
        /// Get ability history tickets for card IDs with current language.
        /// </summary>
        /// <param name="id_"> ID.</param>
        /// <returns> Ticket string.</returns>
        public static string GetAbilityHistoryTicketForCurrentLanguage(int id_)
        {
            // The outer switch has no default, so an id_ without a case leaves it and reaches the
            // final return string.Empty. Each listed case ends with an inner switch whose every
            // branch returns, so no section can fall into the next.
            switch (id_)
            {
                // For 3182, EN, FAR, RU and POR return the hero name followed by a short status;
                // HE returns string.Empty explicitly, and GER, FR and any other value reach the
                // default and also return string.Empty.
                case 3182:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Leyana, The Spellweaver: Power reduced.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "لیانا، ساحره: قدرت کاهش یافت.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Лэйана, Чародейка: Сила уменьшена.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    // HE is named here only to return string.Empty; the result is
                                    // the same as if it fell to the default.
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Leyana, A Tecelã de Magias: Poder Reduzido.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3183 the status text reports a gain rather than a reduction; HE, GER and FR
                // give string.Empty. The EN name part is typed as a separate literal from the
                // hero-name lookup, so renaming the hero does not update it.
                case 3183:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Lenora, The Binder: Gained Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "لنورا، حیات بخش: قدرت را بدست آورد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Леонора, Захватчица: Сила увеличена.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Lenora, A Dobradora: Ganhou Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3184 the text reports a reduction, like 3182; HE, GER and FR give
                // string.Empty.
                case 3184:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Lauriel, The Firstborn: Power reduced.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "لوریال، اولین متولد: قدرت کاهش یافت.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Лориэль, Первенец: Сила уменьшена.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Lauriel, O Primogênito: Poder Reduzido.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // Every branch for 2035, default included, returns string.Empty, so listing this
                // ID gives the same result as leaving it out; filling in one language means
                // replacing only that branch's literal.
                case 2035:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 2037 returns string.Empty in every branch, while 3037, which shares its name,
                // has ticket text further down; the two IDs therefore give different tickets.
                case 2037:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 2040 returns string.Empty for every language, so it never produces a visible
                // ticket.
                case 2040:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 2036 returns string.Empty in every branch, giving the same outcome as an
                // unlisted ID.
                case 2036:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2010 the text reports that the unit was controlled; HE, GER and FR give
                // string.Empty. The description for 2010 is about taking control of an enemy Unit
                // with 2 Power or less.
                case 2010:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Guildmaster Larken: Got Controlled.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "رییس انجمن لارکان: کنترل شد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Ларкен, Мастер гильдии: Взят под контроль.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Mestre da Guilda Larken: Foi Controlado.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2095 the EN and POR texts name a fixed gain of 4 Power; RU and HE return
                // string.Empty here even though both have a hero name for 2095 in the RU case and
                // HE case of the name lookup.
                case 2095:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Nightcrawler: Received 4 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "خزنده شب: ۴+ قدرت بدست آورد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "O Espreitador Noturno: Recebeu 4 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 3191 returns string.Empty in all branches, so only its name and description
                // carry text.
                case 3191:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 3079 returns string.Empty in every branch, so no ticket text exists for it in
                // any language.
                case 3079:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 3091 returns string.Empty in every branch; its shared name with 2091 plays no
                // part here.
                case 3091:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3037 EN, FAR, RU and POR report a power reduction; HE, GER and FR give
                // string.Empty. This is the only ticket among the IDs that share names with
                // another ID.
                case 3037:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "The Lady of the Lake: Power reduced.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "بانوی برکه: قدرت کاهش یافت.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Леди Озера: Сила уменьшена.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "a Senhora do Lago: Poder reduzido.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 3195 returns string.Empty in all branches.
                case 3195:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 3196 returns string.Empty in all branches, like 3195.
                case 3196:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return string.Empty;
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3197 only EN, FAR and POR return text; RU and HE return string.Empty
                // explicitly, and GER and FR reach the default.
                case 3197:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Fire Squad: Power Reduced.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "جوخه آتش: قدرت کاهش یافت";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Esquadrão de Fogo: Poder Reduzido.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3198 the RU, HE, GER and FR branches return the same English literal as EN,
                // so every named language except FAR and POR shows English text; only a language
                // value outside the seven reaches the default.
                case 3198:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Feral Master: Gained Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "استاد وحشی گری: قدرت را بدست آورد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Feral Master: Gained Power.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "Feral Master: Gained Power.";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Mestre das Feras: Ganhou Poder.";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return "Feral Master: Gained Power.";
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return "Feral Master: Gained Power.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 3202 follows the 3198 layout: RU, HE, GER and FR return the EN literal, FAR and
                // POR return their own text.
                case 3202:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Logistics Officer: Received Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "افسر تدارکات: قدرت را بدست آورد";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Logistics Officer: Received Power.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "Logistics Officer: Received Power.";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Oficial de Logística: Recebeu Poder.";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return "Logistics Officer: Received Power.";
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return "Logistics Officer: Received Power.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3203, RU, HE, GER and FR return an English literal that differs from the EN
                // branch only by the final period; FAR and POR have their own text.
                case 3203:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Squire: Gained Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "ارباب: قدرت را بدست آورد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Squire: Gained Power";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "Squire: Gained Power";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Escudeiro: Ganhou Poder.";
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    return "Squire: Gained Power";
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    return "Squire: Gained Power";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3206, RU returns the EN literal, HE returns string.Empty, and GER and FR
                // have no case, so they reach the default and also give string.Empty.
                case 3206:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Doomcaller: Received 2 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "حاکم: ۲+ قدرت بدست آورد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Doomcaller: Received 2 Power.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Agourador: Recebeu 2 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // 3200 follows the 3206 layout: RU repeats the EN literal, HE is empty, and GER
                // and FR fall to the default. The amount of 1 Power in the text matches its EN
                // description.
                case 3200:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Wave of Power: Received 1 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "موج قدرت: ۱+ قدرت بدست آورد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Wave of Power: Received 1 Power.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Onda de Poder: Recebeu 1 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
            }

            // Reached for any id_ with no case above, for example 3189 or 0; the result is
            // string.Empty, never null.
            return string.Empty;
        }

        /// <summary>
        /// Get Heroes' Battle Formation descriptions for current language.
        /// </summary>
        /// <param name="id_">The identifier.</param>
        /// <returns> List with descriptions.</returns>
        public static List<string> GetBattleFormationDescriptionsForCurrentLanguage(int id_)
        {
            // A new list is created on every call, so the caller owns the returned object; adding
            // to or clearing it cannot affect what later calls return. The list is never null, and
            // it stays empty unless a branch below adds entries.
            List<string> outList = new List<string>();

            // Only IDs 3190 and 3192 are listed, and there is no outer default; every other id_
            // leaves the switch with the list still empty. ID 3194, whose description starts with
            // a Battle Formation label, is not listed, so it gets an empty list.
            switch (id_)
            {
                // For 3190, each language branch that fills the list adds exactly two entries and
                // returns at once, so the result holds either two strings or none.
                case 3190:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    // The reduce option is added first and the gain option second,
                                    // the same order as the EN description for 3190 in
                                    // GetDescriptionForCurrentLanguage. Callers that treat the
                                    // list by position depend on this order.
                                    outList.Add("<b>Active:</b> Reduce 1 Power from a Unit.");
                                    outList.Add("<b>Active:</b> Gain 1 Power.");
                                    return outList;
                                }
                            // FAR adds nothing and only breaks, so a FAR profile gets an empty
                            // list for 3190 even though GetDescriptionForCurrentLanguage has FAR
                            // text for the same ID.
                            case UserProfile.LanguageType.FAR:
                                {
                                    break;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    outList.Add("<b>Активная способность:</b> уменьшает силу юнита на 1 единицу.");
                                    outList.Add("<b>Активная способность:</b> получает 1 единиц силы.");
                                    return outList;
                                }
                            // HE adds the English lines rather than Hebrew ones, so a Hebrew
                            // profile still gets two entries.
                            case UserProfile.LanguageType.HE:
                                {
                                    outList.Add("<b>Active:</b> Reduce 1 Power from a Unit.");
                                    outList.Add("<b>Active:</b> Gain 1 Power.");
                                    return outList;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    outList.Add("<b>Ativa:</b> Reduz 1 de Poder de uma Unidade");
                                    outList.Add("<b>Ativa:</b> Ganha 1 de Poder.");
                                    return outList;
                                }
                            // GER and FR below also add the English lines, so every named language
                            // except FAR yields a list of two.
                            case UserProfile.LanguageType.GER:
                                {
                                    outList.Add("<b>Active:</b> Reduce 1 Power from a Unit.");
                                    outList.Add("<b>Active:</b> Gain 1 Power.");
                                    return outList;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    outList.Add("<b>Active:</b> Reduce 1 Power from a Unit.");
                                    outList.Add("<b>Active:</b> Gain 1 Power.");
                                    return outList;
                                }
                            // The default is reached only by language values outside the seven
                            // named ones; it breaks, leaving the list empty.
                            default:
                                {
                                    break;
                                }
                        }

                        // Leaves the outer switch so that the empty list is returned by the final
                        // return.
                        break;
                    }
                // For 3192 the inner switch has no default: a language other than the seven named
                // simply leaves it with nothing added, and the break below returns the empty list.
                case 3192:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    // As for 3190, the reduce option is added first and the give
                                    // option second; both EN lines refer to all Units on the
                                    // Battlefield.
                                    outList.Add("<b>Active:</b> Reduce 1 Power to all Units on the Battlefield.");
                                    outList.Add("<b>Active:</b> Give 1 Power to all Units on the Battlefield.");
                                    return outList;
                                }
                            // FAR again adds nothing, so FAR profiles get an empty list for 3192
                            // as well.
                            case UserProfile.LanguageType.FAR:
                                {
                                    break;
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    outList.Add("<b>активная способность:</b> уменьшает силу всех юнитов противника на 1 единицы.");
                                    outList.Add("<b>активная способность:</b> дает 1 единицы силы всем союзным юнитам");
                                    return outList;
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    // HE, GER and FR add the same two English lines, so among the
                                    // named languages only FAR gives an empty list.
                                    outList.Add("<b>Active:</b> Reduce 1 Power to all Units on the Battlefield.");
                                    outList.Add("<b>Active:</b> Give 1 Power to all Units on the Battlefield.");
                                    return outList;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    outList.Add("<b>Ativa:</b> Reduz 1 de Poder de todas as Unidades inimigas.");
                                    outList.Add("<b>Ativa:</b> Concede 1 de Poder para todas as Unidades aliadas.");
                                    return outList;
                                }
                            case UserProfile.LanguageType.GER:
                                {
                                    outList.Add("<b>Active:</b> Reduce 1 Power to all Units on the Battlefield.");
                                    outList.Add("<b>Active:</b> Give 1 Power to all Units on the Battlefield.");
                                    return outList;
                                }
                            case UserProfile.LanguageType.FR:
                                {
                                    outList.Add("<b>Active:</b> Reduce 1 Power to all Units on the Battlefield.");
                                    outList.Add("<b>Active:</b> Give 1 Power to all Units on the Battlefield.");
                                    return outList;
                                }
                        }

                        // Exits the outer switch, so control reaches the final return with
                        // whatever the list holds, which on this path is nothing.
                        break;
                    }
            }

            // Returns the empty list for every path that did not return from inside a case.
            // Traces: 3190 with EN returns count 2; 3190 with FAR returns count 0; 3194 with any
            // language returns count 0.
            return outList;
        }

        /// <summary>
        /// Get description for card IDs with current language.
        /// </summary>
        /// <param name="id_"> ID.</param>
        /// <returns> Description string.</returns>
        public static string GetDescriptionForCurrentLanguage(int id_)
        {
            // The outer switch has no default, so an id_ without a case reaches the final return
            // string.Empty. Strings here contain literal bold tags and sometimes a \n newline;
            // they are returned as written and nothing in this class strips or renders them.
            switch (id_)
            {
                // For 2095 EN, FAR, RU and POR have text; HE returns string.Empty explicitly, and
                // GER, FR and other values reach the default. The figure of +4 Power matches the
                // fixed 4 Power named in its ticket text.
                case 2095:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    // The bold tags are part of the literal, so the same string
                                    // holds both the text and its markup.
                                    return "<b>Passive</b> Every none-Ability Unit on the Battlefield has +4 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> هر یونیت بدون توانایی در میدان جنگ ۴+ قدرت دارد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b>на поле битвы сила каждого юнита без способностей увеличивается на +4 единицы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva</b> Toda Unidade sem Habilidade no Campo de Batalha possui +4 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2091 the text combines an Active and a Passive part in one string; HE, GER
                // and FR give string.Empty. This text differs from the 3091 description although
                // both IDs share a name.
                case 2091:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Awaken the Dragon. <b>Passive:</b> Whenever this Unit is sent to the Graveyard, return it back into the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> اژدها را بیدار کن. <b>غیرفعال:</b> هرگاه این یونیت به گورستان فرستاده بشه، آنرا به میدان جنگ برگردان.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> пробуждает дракона. <b>Пассивная способность</b> каждый раз когда этот юнит отправляется на кладбище, он возвращается на поле битвы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Desperta o Dragão. <b>Passiva:</b> Sempre que esta Unidade é enviada ao Cemitério, é devolvida ao Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2092 the Active and Passive parts are separated by a \n escape, which puts a
                // real newline character into the returned string.
                case 2092:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    // The \n here is a C# escape, so the returned string has two
                                    // lines; code that measures or splits this text sees a
                                    // newline, not a backslash.
                                    return "<b>Active:</b> <b>Summon</b> the Sisters.\n<b>Passive:</b> Whenever an Elder Sister is sent to the Graveyard, return her back into the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> خواهران را <b>احضار کن</b>.\n<b>غیرفعال:</b> هرگاه یک خواهر ارشد به گورستان فرستاده می شود، او را به میدان جنگ برگردان.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> <b>призывает</b> Сестричек.</b>\nПассивная способность:</b> всегда возращает Сестричек с кладбища на поле боя.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> <b>Evoca</b> as Irmãs.\n<b>Passiva:</b> Sempre que uma Irmã Anciã é enviada ao Cemitério, retorna ao Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2035 the description pairs a summon with a return-from-Graveyard passive;
                // HE, GER and FR give string.Empty. Its twin 3035 has a different description
                // below even though their names are identical.
                case 2035:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> <b>Summon</b> the Primordial Watcher into the Battlefield.\n<b>Passive:</b> Whenever Primordial Watcher is sent to the Graveyard, return him back into the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> دیده بان اصلی را به میدان نبرد <b>احضار کن</b>.\n<b>غیرفعال:</b> هرگاه دیده بان اصلی به گورستان فرستاده شد، او را میدان نبرد برگردان.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> призывает Смотрящего на поле битвы.\n<b>Пассивная способность:</b> всегда возращает Смотрящего с кладбища на поле боя.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Evoca o Vigia Primordial ao Campo de Batalha.\n<b>Passiva:</b> Sempre que o Vigia Primordial é enviado ao Cemitério, retorna ao Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3035 the text begins with a bold "Shield Wall." label, then a newline and a
                // passive part; HE, GER and FR give string.Empty.
                case 3035:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Shield Wall.</b>\n<b>Passive:</b> Every time your opponent gain Power from an Active Ability, add it also to this Unit.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>دیوار دفاعی.</b>\n<b>Passive:</b> هر زمان که حریف از یک توانایی فعال قدرت بدست آورد، آن قدرت را به این یونیت هم اضافه کن.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Защитная стена.</b>\n<b>Пассивная способность:</b> сила этого юнита увеличится на столько же единиц, сколько получит противник от активных способностей.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Parede Protetora.</b>\n<b>Passiva:</b> Cada vez que seu oponente ganha Poder de uma Habilidade Ativa, também adiciona a esta Unidade.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2037 the passive part names 0 Power as the threshold for destroying enemy
                // Units; HE, GER and FR give string.Empty.
                case 2037:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> <b>Summon</b> the Lady of the Lake into the Battlefield.\n<b>Passive:</b> At the end of your turn, Destory all enemy Units with 0 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> بانوی برکه را به میدان جنگ <b>احضار کن</b>.\n<b>غیرفعال:</b> در پایان نوبت خودت، همه یونیت های دشمن را که 0 قدرت دارند نابود کن.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> <b>призывает</b> Леди Озера на поле битвы.\n<b>Пассивная способность:</b> в конце вашего хода уничтожает все юниты противника с силой 0.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> <b>Evoca</b> a Senhora do Lago ao Campo de Batalha.\n<b>Passiva:</b> No fim do turno destrói todas as Unidades inimigas com 0 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3037 the text begins with the same "Shield Wall." label as 3035 and 3036;
                // HE, GER and FR give string.Empty.
                case 3037:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Shield Wall.</b>\n<b>Passive:</b> At the end of your turn, <b>Active:</b> reduce 1 Power from a random enemy Unit on the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>دیوار دفاعی.</b>\n<b>غیرفعال:</b> در پایان نوبت شما، <b>فعال:</b> به طور تصادفی از یکی از یونیت های دشمن در میدان ۱ـ قدرت کسر میکند.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Защитная стена.</b>\n<b>Пассивная способность:</b> в конце вашего хода снижает силу случайного юнита противника на поле битвы на 1 единицу.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Parede Protetora.</b>\n<b>Passiva:</b> No final de seu turno, <b>Ativa:</b> Reduz em 1 o Poder de uma Unidade inimiga aleatória no Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2040 the text has two lines split by \n, both passive effects on both
                // players; HE, GER and FR give string.Empty.
                case 2040:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> Both players draws another card every turn.\nBoth players are playing 2 turns in a row.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> هر دو بازیکن در هر نوبت خود یک کارت دیگر می کشند.\nهر دو بازیکن در یک نوبت دو بار بازی می کنند.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> Оба игрока играют две карты каждый ход.\nОба игрока делают по два хода подряд.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Ambos os jogadores compram cartas no final do turno.\nAmbos os jogadores jogam 2 turnos em sequência.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2036 EN and FAR are single-line strings while RU and POR contain a \n, so
                // the number of lines in the result depends on the language.
                case 2036:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> <b>Summon</b> The Heart of the Forest into the Battlefield and activate Firewall, Blizzard or Thunderstorm every round.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> قلب جنگل را به میدان <b>احضار کن</b> و در هر راند دیوار آتشین، کولاک و صاعقه را فعال کن.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> призывает Сердце леса на поле битвы.\n<b>Активная способность:</b> каждый ход приводит в действие Заклинания Стены огня, Бури или Грозы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Evoca o Coração da Floresta ao Campo de Batalha.\n<b>Ativa:</b> Ativa Muralha de Fogo, Nevasca ou Tempestadade a cada rodada.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2010 the text limits the target to an enemy Unit with 2 Power or less; HE,
                // GER and FR give string.Empty.
                case 2010:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Take control of an enemy Unit on the Battlefield with 2 Power or less.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> کنترل یکی از یونیت های دشمن را که قدرت ۲ یا کمتر دارد را در دست بگیر.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> получите контроль над юнитом противника на поле битвы, если сила юнита 2 и менее единиц.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Toma controle de uma Unidade inimiga com 2 de Poder ou menos no Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2008 every one of the five named languages, HE included, has text, and the
                // strings carry no bold tags; GER and FR still reach the default and give
                // string.Empty.
                case 2008:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "Begin the Experiment!";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "این تجربه را شروع کن!";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "Начать эксперимент!";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "התחל את הניסוי!";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "Comece o Experimento!";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2029 the text reduces a target's Power to a fixed value of 1; HE, GER and FR
                // give string.Empty.
                case 2029:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Target an enemy Unit and reduce its Power to 1.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> یکی از یونیت های دشمن را نشانه بگیر و قدرت آنرا به ۱ کاهش بده.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> выберите юнит противника и уменьшите его силу на 1 единицу.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Seleciona uma Unidade inimiga e reduz seu Poder para 1.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2025 the passive grants +1 Power to Human Units; HE, GER and FR give
                // string.Empty.
                case 2025:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> All Human Units on the Battlefield have +1 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> همه یونیت های داخل میدان ۱+ قدرت دارند.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> все юниты класса Антропо на поле битвы получают 1 единицу силы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Todas Humana as Unidades no Campo de Batalha possuem +1 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2145 the text ties a summoned Unit to the rarity of a cast Spell; HE, GER
                // and FR give string.Empty.
                case 2145:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> Whenever a player casts a Spell, that player <b>Summons</b> a random Unit into the Battlefield equal to the rarity of the Spell.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> هرگاه یک بازیکن یک طلسم بیندازد، آن بازیکن یک یونیت یکسان با میزان کمیابی آن طلسم ، به میدان جنگ <b>اجضار میکند.</b>";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> каждый раз при разыгрывании Заклинания, игрок <b>призывает</b> на поле битвы случайный юнит, равный заклинанию по качеству редкости.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Sempre que um jogador lançar uma Magia, este jogador <b>Evoca</b> uma unidade aleatória ao Campo de Batalha de raridade igual à Magia.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2077 the passive compares Unit counts between players; HE, GER and FR give
                // string.Empty.
                case 2077:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> If you have more Units on the Battlefield than your opponent, decrease your opponent's total Power by the same amount of your Total Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> اگر نسبت به حریفت یونیت های بیشتری در میدان داری، به اندازه جمع کل قدرت خودت، قدرت کل حریف را کاهش بده.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b>  если у вас на поле битвы больше юнитов, чем у противника, уменьшите общую силу противника на вашу общую силу.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Se você tem mais Unidades que o seu oponente no Campo de Batalha, diminua o Poder total do oponente à quantia do seu Poder Total.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2079 the passive triggers at 4 or more allied Units in one Territory; HE,
                // GER and FR give string.Empty.
                case 2079:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> If there are 4 or more allied Units in the same Territory, this Unit is <b>Summoned</b> into that Territory.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> اگر 4 یا بیشتر یونیت خودی در یک قلمرو یکسان قرار داشته باشند، این کارت به زمین <b>احضار میشود.</b>";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> эта карта <b>призывается</b> на поле битвы, если на одной территории 4 или более союзных юнитов.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Se há 4 ou mais Unidades aliadas no mesmo Território, esta carta é <b>Evocada</b> ao Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 2103 the condition is the opponent having 4 or more Units in a Territory,
                // the same count as in 2079; HE, GER and FR give string.Empty.
                case 2103:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> If your opponent has 4 or more Units in a Territory, <b>Active:</b> destroy a random enemy Unit and draw a card from your deck.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> اگر حریف در یک قلمرو 4 یونیت یا بیشتر دارد، به طور شانسی یک یونت دشمن را نابود کن و یک  کارت بکش.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> если у вашего противника 4 или более юнитов на территории, уничтожьте случайно выбранный юнит противника и возьмите карту.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Se o seu oponente possui 4 ou mais Unidades em um Território, destrua uma Unidade inimiga aleatória e compre uma carta.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3079 the text is an Active ability, unlike 2079's passive, although both IDs
                // share an EN name; HE, GER and FR give string.Empty.
                case 3079:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Destroy all Units in the Territory and gain their Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> همه یونیت های موجود در قلمرو را نابود کن و قدرت آنها را بدست بیاور.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> уничтожьте все юниты на территории и получите их силу.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Destrói todas as Unidades no Território e ganha os seus Poderes.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3091 the passive names Yaggrasil and an extra reduction of 5 Power; HE, GER
                // and FR give string.Empty.
                case 3091:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> Whenever Yaggrasil's Power is reduced, reduce it again by 5 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> هرگاه قدرت یاگراسیل کاهش یافت، دوباره از قدرت آن 5ـ کسر کن.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> каждый раз при уменьшении силы Ягграсила, дополнительно отнимается 5 единиц силы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Sempre que o Poder de Yaggrasil é reduzido, reduza novamente em 5 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3126 the text summons a copy with 0 Power into the same Territory; HE, GER
                // and FR give string.Empty.
                case 3126:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Target an enemy Unit and <b>Summon</b> a copy of it to the same Territory. This Unit has 0 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> یکی از یونیت های دشمن را نشانه بگیر و یک کپی از آن را در قلمرو مشابه <b>احضار کن.</b> این یونیت 0 قدرت دارد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> выберите юнит противника и  <b>призовите</b> его копию на такую же территорию. У юнита противника станет 0 единиц сил.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Seleciona uma Unidade inimiga e <b>Evoca</b> uma cópia ao mesmo Território. A Unidade possui 0 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3187 this switch has no GER or FR case, so those languages get string.Empty
                // here even though the hero-name lookup returns English text for them.
                case 3187:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Reduce 1 Power from an enemy Unit. Gain 1 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> از یکی از یونیت های دشمن ۱ـ قدرت کم کن. ۱+ قدرت بدست بیاور.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b>  забирает +1 единицы силы у юнита противника и увеличивает свою силу на 1 единицы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Reduz 1 de Poder de uma Unidade inimiga. Ganha 1 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3188 EN, FAR, RU and POR have text; HE returns string.Empty, and GER and FR
                // reach the default.
                case 3188:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Cast a random Mercenary Spell from your hand.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> یک طلسم آدمکش را به طور تصادفی بینداز.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b>  накладывает случайное заклинание из колоды наемник.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Lança uma Magia Mercenária aleatória.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3190 the single string states both options joined by "or"; the two options
                // as separate entries come from GetBattleFormationDescriptionsForCurrentLanguage,
                // which has no FAR text for this ID while this case does.
                case 3190:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Battle Formation:</b> Reduce 1 Power from an enemy Unit or gain 1 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>عملکرد جنگی:</b> از یکی از یونیت های دشمن ۱ـ قدرت کم کن و ۱+ قدرت بدست بیاور.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Боевое построение:</b> уменьшает силу юнита на 1 единицы или получает 1 единицы силы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Formação de Batalha:</b> Reduz 1 de Poder de uma Unidade ou ganha 1 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3191 the condition is 3 or more Agility Units and the reward is 2 Power; HE,
                // GER and FR give string.Empty.
                case 3191:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> If there are 3 or more Agility Units on the Battlefield, gain 2 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> اگر ۳ یونیت سرعت و یا بیشتر در میدان وجود داشته باشد، ۲+ قدرت بدست بیاور.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> получает 2 единицы силы, если на поле битвы 3 и более юнитов на территории Ловкости.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Se há 3 ou mais Unidades de Agilidade no Campo de Batalha, ganha 2 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3192 the EN text is a single Battle Formation line, while the list lookup
                // returns its two options separately; HE, GER and FR give string.Empty.
                case 3192:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Battle Formation:</b> Give 1 Power to all Units on the Battlefield or reduce 1 Power to all Units on the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>عملکرد جنگی:</b> به همه یونیت های موجود در میدان جنگ ۱+ قدرت بده یا از همه آنها ۱ـ کسر کن.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Боевое построение:</b> <b>активная способность:</b> дает 1 единицы силы всем союзным юнитам или <b>активная способность:</b> уменьшает силу всех юнитов противника на 1 единицы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Formação de Batalha:</b> <b>Ativa:</b> Concede 1 de Poder para todas as Unidades aliadas ou <b>Ativa:</b> reduz 1 de Poder de todas as Unidades inimigas.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3193 the POR literal ends with a trailing space, which is part of the
                // returned string; HE, GER and FR give string.Empty.
                case 3193:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Target a <b>Basic</b> enemy Unit on the Battlefield and <b>Summon</b> a copy of it.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> یکی از یونیت های <b>اصلی</b> دشمن را در میدان نشانه بگیر و یک کپی از آن را <b>احضار کن.</b>";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> выберите <b>базовый</b> юнит противника на поле битвы и <b>призовите</b> его копию.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Seleciona uma Unidade inimiga <b>Básica</b> no Campo de Batalha e <b>Evoca</b> uma cópia dela. ";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3194 the text is labelled Battle Formation, but the list lookup has no case
                // for 3194, so only this single string is available for it.
                case 3194:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Battle Formation:</b> <b>Active:</b> Reduce 1 Power from a Unit or <b>Active:</b> Gain 1 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>عملکرد جنگی:</b> <b>فعال:</b> از یکی از یونیت ها ۱ـ قدرت کم کن یا <b>فعال:</b> ۱+ قدرت بدست بیاور.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Боевое построение:</b> <b>активная способность:</b> уменьшает силу юнита на 1 единицы или <b>активная способность:</b> получает 1 единицы силы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Formação de Batalha:</b> <b>Ativa:</b> Reduz 1 de Poder de uma Unidade ou <b>Ativa:</b> Ganha 1 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3200 the text gives 1 Power to all Units, matching the "Received 1 Power"
                // ticket; HE, GER and FR give string.Empty.
                case 3200:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Give 1 Power to all Units on the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> به همه یونیت های میدان جنگ ۱+ قدرت بده.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> дает 1 единицу силы всем юнитам на поле битвы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Concede 1 de Poder a todas as Unidades no Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3182 the passive grants 1 Power per Unit the opponent plays; HE, GER and FR
                // give string.Empty.
                case 3182:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> For every Unit your opponent plays, gain 1 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> به ازای هر یونیتی که دشمن می اندازد، ۱+ قدرت بدست بیاور.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> получите 1 единицу силы за каждый юнит, разыгранный противником.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Para cada Unidade que seu oponente jogar, ganha 1 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3183 the passive grants 1 Power per Spell the opponent casts; HE, GER and FR
                // give string.Empty.
                case 3183:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> For every Spell your opponent casts, <b>Active:</b> gain 1 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> برای هر طلسمی که دشمن می اندازد، <b>فعال:</b> ۱+ قدرت بدست بیاور.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> получите 1 единицу силы за каждое заклинание, используемое противником.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Para cada Magia que seu oponente lançar, <b>Ativa:</b> ganha 1 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3184 the passive reduces 1 Power from a random enemy Unit whenever a Sister
                // gains Power; HE, GER and FR give string.Empty.
                case 3184:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> Every time a Sister gains Power, <b>Active:</b> reduce 1 Power to a random enemy Unit on the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> هر بار که یک خواهر قدرت بدست می آورد، <b>فعال:</b> از یکی از یونیت های دشمن به طور تصادفی ۱ـ قدرت کسر می شود.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> каждый раз когда одна из Сестер увеличивают силу, у случайного юнита противника отнимается 1 единица силы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Cada vez que uma Irmã ganha Poder, <b>Ativa:</b> reduz 1 de Poder de uma Unidade inimiga aleatória no Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3036 HE has its own text, making this and 2008 the only descriptions with an
                // HE branch that is not empty; GER and FR still reach the default. The HE literal
                // ends with a trailing space.
                case 3036:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Shield Wall.</b>\n<b>Passive:</b> If this card is affected by Firewall, Blizzard or Thunderstorm, the Units in the same Territory gains Power instead of reducing it.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>دیوار دفاعی.</b>\n<b>غیرفعال:</b> اگر این کارت تحت تاثیر دیوار آتشین، کولاک یا صاعقه قرار داشته باشه، یونیت هایی که در قلمروی آن قرار دارند بجای کسر قدرت، قدرت دریافت می کنند.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Защитная стена.</b>\n<b>Пассивная способность:</b> если эта карта подвергается чарам Стены огня, Бури или Грозы, юниты на одной территории получают силу вместо урона.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return "<b>חומת מגן.</b>\n<b>פאסיבי:</b> אם קלף זה מושפע מקיר אש, סופת שלג או סופת רעמים, היחידות שבאותה השורה מקבלות כוח במקום להפחית כוח. ";
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Parede Protetora.</b>\n<b>Passiva:</b> Se esta carta é afetada por Muralha de Fogo, Nevasca ou Tempestade, as Unidades do mesmo Território ganham Poder ao invés de reduzí-lo.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3195 the EN text names 1 Power normally and 3 Power when the target is
                // affected by Firewall, Blizzard or Thunderstorm; the RU and POR literals end with
                // a trailing space.
                case 3195:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Reduce 1 Power from an enemy Unit. If that Unit is affected by Firewall, Blizzard or Thunderstorm, Reduce 3 Power instead.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> از یکی از یونیت های دشمن ۱ـ قدرت کسر کن. اگر آن یونیت تحت تاثیر دیوار آتشین، کولاک یا صاعقه قرار دارد، بجای آن ۳ـ قدرت کسر کن.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> уменьшает силу юнита противника на 1 единицы. Если выбранный юнит противника попал под воздействие Стены огня, Бури или Грозы, то сила юнита снижается на 3 единиц. ";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Reduz 1 de Poder de uma Unidade inimiga. Se esta Unidade for afetada por Muralha de Fogo, Nevasca ou Tempestade, Reduz 3 de Poder ao invés disto. ";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3196 the passive grants +2 Power only under Blizzard; HE, GER and FR give
                // string.Empty.
                case 3196:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> If affected by Blizzard, this Unit has +2 Power.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> اگر این یونیت تحت تاثیر کولاک قرار گرفته، ۲+ قدرت دارد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> увеличиает свою силу на +2 единицы, если подвергается воздействию Бури.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Se afetada por Nevasca, esta Unidade terá +2 de Poder.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3197 the EN text reduces 1 Power from a random Unit at the end of the turn;
                // HE, GER and FR give string.Empty.
                case 3197:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> At the end of your turn, <b>Active:</b> reduce 1 Power from a random Unit on the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> در پایان نوبت شما، <b>فعال:</b> به طور تصادفی از یکی از یونیت های میدان دشمن ۱ـ قدرت کسر کن.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> в конце вашего хода снижает силу случайного юнита противника на поле битвы на 1 единицу.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> No final de seu turno, <b>Ativa:</b> reduz em 1 o Poder de uma Unidade inimiga aleatória no Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3198 the passive grants +1 Power per other Intelligence Unit; HE returns
                // string.Empty here although the ticket lookup gives HE an English ticket for
                // 3198.
                case 3198:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> This Unit has +1 Power for every other Intelligence Unit on the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> این یونیت برای هر یونیت هوش حاضر در میدان جنگ ۱+ قدرت دارد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> юнит получает 1 единицу силы за каждый юнит на территории Интеллекта на поле битвы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Esta Unidade possui +1 de Poder por cada Unidade de Inteligência no Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3201 the active grants a random Human Ability; HE, GER and FR give
                // string.Empty, and there is no ticket case for this ID.
                case 3201:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Gain a random Human Ability.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> به طور تصادفی یک توانایی انسانی را بدست بیاور.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> получает случайную способность класса Антропо.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Ganha uma Habilidade Humana aleatória.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3202 the text gives 2 Power, or 3 to an Agility Unit; HE, GER and FR give
                // string.Empty here while the ticket lookup has English text for them.
                case 3202:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Give 2 Power to an allied Unit. If it's an Agility Unit, give it 3 Power instead.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> به یکی از یونیت های خودی ۲+ قدرت بده. به یونیت های سرعت ۳+ قدرت تعلق میگیرد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> дает 2 единицы силы союзному юниту или 3 единиц силы юниту с территории Ловкости.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Concede 2 de Poder a uma Unidade aliada. Se for uma Unidade de Agilidade, concede 3 de Poder ao invés disto.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3203 the passive grants +1 Power per enemy Unit; HE, GER and FR give
                // string.Empty.
                case 3203:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Passive:</b> This Unit has +1 Power for every enemy Unit on the Battlefield.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>غیرفعال:</b> این یونیت برای هر یونیت دشمن در میدان جنگ ۱+ قدرت دارد.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Пассивная способность:</b> юнит получает по 1 единице силы за каждого юнита противника на поле битвы.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Passiva:</b> Esta Unidade possui +1 de Poder para cada Unidade inimiga no Campo de Batalha.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3205 the active summons a random Unit from the opponent's Graveyard without
                // its Ability; HE, GER and FR give string.Empty.
                case 3205:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> <b>Summon</b> a random Unit from your opponent's Graveyard back into the Battlefield without its Ability.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> یکی از یونیتهای دشمن را بدون توانایی آن به طور تصادفی از گورستان انتخاب و به زمین <b>احضار کن.</b>";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b>  <b>призывает</b> с кладбища противника на поле битвы случайный юнит без его способностей.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> <b>Evoca</b> uma Unidade aleatória do Cemitério do seu oponente de volta ao Campo de Batalha sem sua Habilidade.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3206 the active gives 2 Power to an allied Unit, the same amount as its
                // ticket; HE, GER and FR give string.Empty.
                case 3206:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Active:</b> Give 2 Power to an allied Unit.";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>فعال:</b> به یک یونیت خودی ۲+ قدرت بده.";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Активная способность:</b> дает 2 единицы силы союзному юниту.";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Ativa:</b> Concede 2 de Poder para uma Unidade aliada.";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
                // For 3207 each non-empty branch is a single bold keyword with no further
                // sentence; HE, GER and FR give string.Empty.
                case 3207:
                    {
                        switch (UserProfile.CurrentLanguage)
                        {
                            case UserProfile.LanguageType.EN:
                                {
                                    return "<b>Immunity.</b>";
                                }
                            case UserProfile.LanguageType.FAR:
                                {
                                    return "<b>ایمنی.</b>";
                                }
                            case UserProfile.LanguageType.RU:
                                {
                                    return "<b>Иммунитет.</b>";
                                }
                            case UserProfile.LanguageType.HE:
                                {
                                    return string.Empty;
                                }
                            case UserProfile.LanguageType.POR:
                                {
                                    return "<b>Imunidade.</b>";
                                }
                            default:
                                {
                                    return string.Empty;
                                }
                        }
                    }
            }

            // Reached for any id_ with no case above, for example 3189, 3199 or 3204, which have
            // names but no description; the result is string.Empty, never null.
            return string.Empty;
        }
    }
}
