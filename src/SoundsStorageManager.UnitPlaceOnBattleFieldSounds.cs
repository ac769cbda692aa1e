/*
 * Returns a randomly chosen voice clip for a unit id. It draws a variant index from a count fixed
 * per id and maps each (id, variant) pair to a set asset name in the bundle chosen for that id.
 * The shared static _loadedUnitsClips dictionary, keyed by id and then by variant, keeps each clip
 * after its first load. The cache is checked for the drawn pair before any bundle load. The steps
 * always run in this order: bundle lookup, variant draw, cache check, load, then store or warn. A
 * missing bundle returns null with no warning, while an unknown id or an empty load returns null
 * after a warning and leaves the cache unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class SoundsStorageManager
{
	/// <summary>
	/// Picks one spoken line at random for the unit id, reuses a clip already cached for that id
	/// and variant, and otherwise loads it from the unit's asset bundle and caches it. The result
	/// is null when there is no bundle, when the id has no case below, or when the load yields
	/// nothing, so callers must handle null.
	/// </summary>
	public static AudioClip GetUnitPlaceOnBattleFieldSound( int id_ )
    {
        // Stays null when the id matches no case below, which sends the call to the warning at the
        // end.
        AudioClip tRes = null;

        // Every case assigns this before any load, and it is read as a cache key only when a clip
        // was found. The starting 0 is therefore never used as a key.
        int tUnitVariant = 0;

        // The bundle is looked up before the switch, so every case loads from the same bundle
        // chosen for this id.
        AssetBundle tUnitAssetBundle = GetProperUnitAssetBundle(id_);

        // Returns before a variant is drawn, so this path neither logs the no-sound warning below
        // nor touches the cache.
        if ( RWUtils.IsNull( tUnitAssetBundle, "1" ) )
            return null;

        // C# rejects a repeated case label, so each id appears once and a new id needs its own
        // case. The order of the cases has no effect.
        switch ( id_ )
        {
            // The first case shows the steps every case repeats: draw a variant, check the cache,
            // pick an asset name in the inner switch, then break. For id 8 the five lines are
            // cached under keys (8, 0) to (8, 4), each one when it is first loaded.
            case 8: //"Defender_Alchemist"
                // Unity's integer Random.Range excludes the upper bound, so Range(0, 5) yields 0
                // to 4, one value per inner case. Each case follows this rule: if the bound is
                // larger than the number of inner cases, the extra values match nothing and fall
                // through to the warning uncached. If it is smaller, the top lines are never
                // played.
                tUnitVariant = Random.Range( 0, 5 );

                // The variant is drawn before the cache is checked, so the cache is consulted only
                // for that one variant. A cached clip of a different variant never short-circuits
                // the pick, and every line stays equally likely however many are cached.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                // A cache hit returns at once and skips the store at the end, since the clip is
                // already there.
                if ( tRes != null )
                    return tRes;

                // The inner case numbers must run 0 up to one less than the Range bound above,
                // with no gaps.
                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0 for id 8. If this load returns a clip, the code after the
                        // switch stores it at (8, 0), and a later call that draws 0 again gets it
                        // from the cache check instead of the bundle.
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alchemist_Careful_you_might_accidently_blow_up_city" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (8, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alchemist_Hmm_this_potion_tastes" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (8, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alchemist_In_this_laboratory_Im_the_man_incharge" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (8, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alchemist_Roses_are_red_potions_are_blue" );
                        break;
                    case 4:
                        // Variant 4, the highest value Range(0, 5) can give; it is cached as (8,
                        // 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alchemist_Step_into_my_shop" );
                        break;
                }
                // Leaves id 8's handling with tRes set by the load, or still null if the load gave
                // nothing. Control then goes to the store-or-warn step after the outer switch.
                break;
            // Id 227 has six lines, so its part of the cache can hold up to six entries, (227, 0)
            // to (227, 5).
            case 227: //"Attacker_Dwarven_King"
                // Range(0, 6) yields 0 to 5 for the six lines below. Adding a seventh line means
                // raising the bound to 7.
                tUnitVariant = Random.Range( 0, 6 );

                // For example, a draw of 4 checks only (227, 4). A clip already cached at (227, 1)
                // plays no part in this call.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                // Every value the draw can give, 0 to 5, has a case here, so no draw for this id
                // falls through uncached.
                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (227, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dwarven_King_a_bad_dwarf_blames_his_hammer" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (227, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dwarven_King_keep_your_feet_on_the_ground" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (227, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dwarven_King_never_trust_an_elf" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (227, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dwarven_King_no_one_tosses_a_dwarf" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (227, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dwarven_King_nothing_a_hammer_cant_solve" );
                        break;
                    case 5:
                        // Variant 5, the top of the range; it is cached as (227, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dwarven_King_wherever_there_are_elves_there_are_lies" );
                        break;
                }
                // Leaves with a freshly loaded clip or null. A cache hit never gets here, because
                // it returned earlier.
                break;
            // Id 230 keeps six lines under keys (230, 0) to (230, 5).
            case 230: //"Defender_Archangel"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                // Only the pair (230, v) for the drawn v is looked up.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is stored at (230, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Archangel_i_dont_deal_with_potions" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is stored at (230, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Archangel_my_aura_will_heal_you" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is stored at (230, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Archangel_step_into_the_light" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is stored at (230, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Archangel_we_can_fly_because_we_carry_no_burdens" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is stored at (230, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Archangel_what_doesnt_kill_you_heals_you" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is stored at (230, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Archangel_when_the_angels_ariive_the_devils_hide" );
                        break;
                }
                break;
            // Id 12 offers five lines, cached under (12, 0) to (12, 4) as each is first loaded.
            case 12: //"Attacker_Assassin"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                // A miss here, for example on the first draw of 3, leads to the load for variant 3
                // below.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (12, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Assassin_Haha_I_never_miss_my_target" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (12, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Assassin_I_dont_kill_for_free" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (12, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Assassin_I_wouldnt_do_that_if_I_were_you" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (12, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Assassin_Just_point_me_in_that_direction" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (12, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Assassin_Youre_just_another_mark" );
                        break;
                }
                break;
            // Id 32 has five lines, stored under (32, 0) to (32, 4).
            case 32: //"Attacker_Azure_Enchanter"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (32, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Azure_Enchanter_i_am_an_enchanter" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (32, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Azure_Enchanter_i_am_the_closest_thing_to_perfection" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (32, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Azure_Enchanter_I_make_artifacts" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (32, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Azure_Enchanter_My_name_will_be_known" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (32, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Azure_Enchanter_this_is_a_masterpiece" );
                        break;
                }
                break;
            // Id 14 uses five names that id 3198 also loads. The cache keys differ, (14, 0) to
            // (14, 4) here.
            case 14: //"Attacker_Beastlord"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                // A clip that id 3198 has already cached is never returned here, because this
                // checks only (14, v).
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (14, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_I_have_no_interest_in_the_greedy" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (14, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_I_should_probably_mention_I_have_a_pet" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (14, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_Lets_play_catch" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (14, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_The_city_is_not_a_place_for_me" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (14, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_Watch_what_happens_when_I_snap" );
                        break;
                }
                break;
            // Loads the same five asset names as case 14, so renaming one of those clips means
            // changing both cases.
            case 3198: //"Attacker_Beastlord"
                // Range(0, 5) yields 0 to 4, as in case 14.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks key (3198, v). A clip stored under (14, v) for the same asset name is not
                // found here, so id 3198 loads its own copy the first time each variant is drawn.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3198, 0), apart from (14,
                        // 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_I_have_no_interest_in_the_greedy" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3198, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_I_should_probably_mention_I_have_a_pet" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3198, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_Lets_play_catch" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3198, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_The_city_is_not_a_place_for_me" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3198, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Beastlord_Watch_what_happens_when_I_snap" );
                        break;
                }
                break;
            // Id 6 has only three lines, cached under (6, 0) to (6, 2). Id 3207 loads the same
            // names under its own keys.
            case 6: //"Attacker_Black_Knight"
                // Range(0, 3) yields 0 to 2 for three lines, so each is picked about one time in
                // three.
                tUnitVariant = Random.Range( 0, 3 );

                // With three variants, the third call at the earliest could find all of id 6's
                // clips cached, if each draw was different.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (6, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Black_Knight_I_serve_at_the_will_of_the_archon_supreme" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (6, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Black_Knight_They_call_me_the_black_knight" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (6, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Black_Knight_What_the_archons_command" );
                        break;
                }
                break;
            // Loads the same three asset names as case 6. Keep the two cases in step.
            case 3207: //"Attacker_Black_Knight_Glory"
                // Range(0, 3) yields 0 to 2, as in case 6.
                tUnitVariant = Random.Range( 0, 3 );

                // Looks up (3207, v), never (6, v), so clips that id 6 loaded are not shared with
                // this id.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3207, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Black_Knight_I_serve_at_the_will_of_the_archon_supreme" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3207, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Black_Knight_They_call_me_the_black_knight" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3207, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Black_Knight_What_the_archons_command" );
                        break;
                }
                break;
            // Id 20 has three lines under (20, 0) to (20, 2). Id 3201 repeats these names with its
            // own keys.
            case 20: //"Defender_Blacksmith"
                // Range(0, 3) yields 0 to 2, matching the three inner cases.
                tUnitVariant = Random.Range( 0, 3 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (20, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacksmith_i_make_the_stuff_of_legends" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (20, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacksmith_The_archons_wants_the_finest_weapons_in_the_land" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (20, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacksmith_They_say_the_hand_that" );
                        break;
                }
                break;
            // Id 232 has six lines, cached under (232, 0) to (232, 5).
            case 232: //"Defender_Stormcaller"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                // A draw of 5, for example, checks (232, 5) and loads the last name below on a
                // miss.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (232, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stormcaller_fear_will_not_be_the_only_reason_you_will_shake" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (232, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stormcaller_let_me_deliver_you_some_shocking_news" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (232, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stormcaller_shut_your_eyes_and_feel_my_power" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (232, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stormcaller_the_dice_of_zeus_always_fall_luckily" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (232, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stormcaller_the_drums_of_war_begin_to_shake" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (232, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stormcaller_you_will_learn_what_comes_after_the_thunder" );
                        break;
                }
                break;
            // Loads the same three asset names as case 20. Keep the two cases in step.
            case 3201: //"Defender_Glory_Blacksmith"
                // Range(0, 3) yields 0 to 2, as in case 20.
                tUnitVariant = Random.Range( 0, 3 );

                // Checks (3201, v) only. Id 20's cached clips for the same names are not reused.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3201, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacksmith_i_make_the_stuff_of_legends" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3201, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacksmith_The_archons_wants_the_finest_weapons_in_the_land" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3201, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacksmith_They_say_the_hand_that" );
                        break;
                }
                break;
            // Id 26 has five lines, cached under (26, 0) to (26, 4). Id 3187 loads the same names
            // separately.
            case 26: //"Attacker_Burglar"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (26, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_hot_like_flame" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (26, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_like_thief_in_the_night" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (26, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_quick_as_a_cat" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (26, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_smart_as_a_fox" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (26, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_strong_as_an_fox" );
                        break;
                }
                break;
            // Loads the same five asset names as case 26. Keep the two cases in step.
            case 3187: //"Lumberjack_Attacker_Burglar"
                // Range(0, 5) yields 0 to 4, as in case 26.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3187, v). An entry for (26, v) with the same asset name does not match.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3187, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_hot_like_flame" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3187, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_like_thief_in_the_night" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3187, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_quick_as_a_cat" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3187, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_smart_as_a_fox" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3187, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Burglar_strong_as_an_fox" );
                        break;
                }
                break;
            // Id 7 has six lines, cached under (7, 0) to (7, 5). Id 3191 loads the same six names
            // under its own keys.
            case 7: //"Attacker_Scourge_of_the_Seas"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (7, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_all_the_sea_dogs_answer_to_me" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (7, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_laugh1" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (7, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_wel_lady" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (7, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_yarrr_attack" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (7, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_you_shall_feel_the_scourge_of_the_seas" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (7, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_you_think_you_can_beat_the_greatest_pirate_in_the_nine_seas" );
                        break;
                }
                break;
            // Loads the same six asset names as case 7. Keep the two cases in step.
            case 3191: //"Attacker_Scourge_of_the_Seas"
                // Range(0, 6) yields 0 to 5, as in case 7.
                tUnitVariant = Random.Range( 0, 6 );

                // Checks (3191, v) only, so the six clips are loaded again for this id even when
                // id 7 already holds them.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3191, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_all_the_sea_dogs_answer_to_me" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3191, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_laugh1" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3191, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_wel_lady" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3191, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_yarrr_attack" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3191, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_you_shall_feel_the_scourge_of_the_seas" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (3191, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Captain_Scourge_you_think_you_can_beat_the_greatest_pirate_in_the_nine_seas" );
                        break;
                }
                break;
            // Id 87 has three lines, cached under (87, 0) to (87, 2).
            case 87: //"Attacker_Charon"
                // Range(0, 3) yields 0 to 2, matching the three inner cases.
                tUnitVariant = Random.Range( 0, 3 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (87, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Charon_I_am_Charon" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (87, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Charon_I_see_your_path_before_me" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (87, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Charon_You_shall_not_cross_my_path" );
                        break;
                }
                break;
            // Id 17 has five lines, cached under (17, 0) to (17, 4).
            case 17: //"Attacker_Cleric"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (17, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cleric_are_you_injured" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (17, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cleric_Do_not_fear_child" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (17, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cleric_i_bring_the_light_of_johanna" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (17, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cleric_Lay_Down" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (17, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cleric_that_wound_must_be_healed" );
                        break;
                }
                break;
            // Id 27 has five lines, cached under (27, 0) to (27, 4). Id 3189 repeats the names
            // with its own keys.
            case 27: //"Attacker_Corsair"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (27, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_Hoist_the_sails" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (27, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_I_dont_negotiate" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (27, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_there_is_only_one_thing" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (27, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_who_stole_the_rum" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (27, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_ye_heard_it_captains_orders" );
                        break;
                }
                break;
            // Loads the same five asset names as case 27. Keep the two cases in step.
            case 3189: //"Attacker_Corsair"
                // Range(0, 5) yields 0 to 4, as in case 27.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3189, v). Entries that id 27 stored do not satisfy this lookup.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3189, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_Hoist_the_sails" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3189, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_I_dont_negotiate" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3189, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_there_is_only_one_thing" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3189, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_who_stole_the_rum" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3189, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Corsair_ye_heard_it_captains_orders" );
                        break;
                }
                break;
            // Id 23 has five lines, cached under (23, 0) to (23, 4).
            case 23: //"Attacker_Crusader"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (23, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_Do_you_require_my_aid" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (23, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_I_am_a_servent_of_the_light" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (23, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_I_am_the_wielder_of_foehammar" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (23, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_I_Journey_to_where_injustice_festers" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (23, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_Johanna_smite_my_enemies" );
                        break;
                }
                break;
            // Id 3203 fills keys (3203, 0) to (3203, 4) with the same asset names that id 23 uses.
            case 3203: //"Attacker_Crusader"
                // Range(0, 5) yields 0 to 4, matching the five inner cases. This id caches
                // separately from case 23.
                tUnitVariant = Random.Range( 0, 5 );

                // For example, a draw of 2 looks only at (3203, 2), even when (23, 2) is filled.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3203, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_Do_you_require_my_aid" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3203, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_I_am_a_servent_of_the_light" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3203, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_I_am_the_wielder_of_foehammar" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3203, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_I_Journey_to_where_injustice_festers" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3203, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Crusader_Johanna_smite_my_enemies" );
                        break;
                }
                break;
            // Id 29 has five lines, cached under (29, 0) to (29, 4).
            case 29: //"Attacker_Jessica"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (29, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Deadly_Archer_first_one_to_piece_the_heart_wins" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (29, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Deadly_Archer_i_do_not_miss" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (29, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Deadly_Archer_they_dont_call_me_deadly_for_no_reason" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (29, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Deadly_Archer_this_is_hardly_a_challange" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (29, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Deadly_Archer_you_have_only_one_shot_to_miss" );
                        break;
                }
                break;
            // Id 34 has four lines, cached under (34, 0) to (34, 3).
            case 34: //"Attacker_Firemancer"
                // Range(0, 4) yields 0 to 3 for four lines. A fifth line needs the bound raised to
                // 5.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (34, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Firemancer_I_like_my_meat_well_done" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (34, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Firemancer_I_like_my_men_toasty" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (34, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Firemancer_Im_too_hot_for_you" );
                        break;
                    case 3:
                        // Variant 3, the last value Range(0, 4) gives; it is cached as (34, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Firemancer_Oops_i_didnt_mean_to_set_it_on_fire" );
                        break;
                }
                break;
            // Id 217 has seven lines, cached under (217, 0) to (217, 6).
            case 217: //"Baduna_Warrior_Attacker"
                // Range(0, 7) yields 0 to 6 for seven lines, so each plays about one time in
                // seven.
                tUnitVariant = Random.Range( 0, 7 );

                // A draw of 6 checks (217, 6) and, on a miss, reaches the last inner case.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (217, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baduna_Warrior_and_who_are_u_that_i_must_bow_so_low" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (217, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baduna_Warrior_im_the_guy_who_does_his_job" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (217, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baduna_Warrior_ini_mini_miny_dead" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (217, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baduna_Warrior_line_up_fellas_time_to_have_some_fun" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (217, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baduna_Warrior_no_sacrifice_no_victory" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (217, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baduna_Warrior_one_plus_one_equals_me" );
                        break;
                    case 6:
                        // Variant 6; a clip loaded here is cached as (217, 6).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baduna_Warrior_rhinomer_ill_take_u_back_to_the_zoo" );
                        break;
                }
                break;
            // Id 218 can fill eight cache entries, (218, 0) to (218, 7).
            case 218: //"Attacker_Doctor_Yankul"
                // Range(0, 8) yields 0 to 7. This is the largest set here, eight lines.
                tUnitVariant = Random.Range( 0, 8 );

                // Because only the drawn pair is checked, all eight lines keep equal odds even
                // after some are cached.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (218, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doctor_Yankul_did_someone_called_a_doctor" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (218, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doctor_Yankul_i_just_came_back_from_hell_didnt_like_the_cold" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (218, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doctor_Yankul_i_wanna_play_a_game" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (218, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doctor_Yankul_sometimes_dead_is_better" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (218, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doctor_Yankul_when_there_is_no_room_left_in_hell" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (218, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doctor_Yankul_why_are_you_screaming_i_havent_even_cut_you_yet" );
                        break;
                    case 6:
                        // Variant 6; a clip loaded here is cached as (218, 6).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doctor_Yankul_you_cant_kill_me" );
                        break;
                    case 7:
                        // Variant 7, the highest variant any case here can draw; it is cached as
                        // (218, 7).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doctor_Yankul_youre_going_to_need_a_bigger_boat" );
                        break;
                }
                break;
            // Id 10 has five lines, cached under (10, 0) to (10, 4).
            case 10: //"Attacker_Guardian"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (10, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Guild_Master_Discount_sorry_never_heard_that_before" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (10, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Guild_Master_Dont_worry_ill_take_care_of_you" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (10, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Guild_Master_I_got_the_best_deals" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (10, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Guild_Master_I_take_what_i_want_when_i_want" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (10, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Guild_Master_I_was_born_in_the_dirt" );
                        break;
                }
                break;
            // Id 31 has five lines, cached under (31, 0) to (31, 4). Id 3195 loads the same names
            // separately.
            case 31: //"Attacker_Gyroplane"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (31, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_Ah_there_are_darn_snakes_on_this_darn_machine" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (31, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_Bombs_away" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (31, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_Flight_admiral_gyronar_reporting_for_duty" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (31, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_From_high_above_i_am_the_giant" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (31, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_I_have_the_need" );
                        break;
                }
                break;
            // Loads the same five asset names as case 31. Keep the two cases in step.
            case 3195: //"Attacker_Gyroplane"
                // Range(0, 5) yields 0 to 4, as in case 31.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3195, v) only, so id 31's cached clips are not returned here.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3195, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_Ah_there_are_darn_snakes_on_this_darn_machine" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3195, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_Bombs_away" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3195, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_Flight_admiral_gyronar_reporting_for_duty" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3195, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_From_high_above_i_am_the_giant" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3195, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gyroplane_I_have_the_need" );
                        break;
                }
                break;
            // Id 11 has five lines, cached under (11, 0) to (11, 4).
            case 11: //"Attacker_Innkeeper"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (11, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Innkeeper_I_got_the_best_drinks" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (11, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Innkeeper_One_more_firebrand_coming_right_up" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (11, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Innkeeper_our_kitchen_has_hardly_any_rats" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (11, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Innkeeper_welcome_welcome" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (11, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Innkeeper_you_look_weary" );
                        break;
                }
                break;
            // Id 28 has five lines, cached under (28, 0) to (28, 4). Id 214 repeats these names
            // with its own keys.
            case 28: //"Attacker_Lumberjack"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (28, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_Another_one_bites_the_dust" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (28, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_Careful_tree_falling" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (28, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_Chop_Chop" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (28, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_I_love_the_smell_of_pine_in_the_morning" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (28, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_OH_now_I_have_a_splinter" );
                        break;
                }
                break;
            // Loads the same five asset names as case 28. Keep the two cases in step.
            case 214: //"Lumberjack_Attacker_BadunaWarrior"
                // Range(0, 5) yields 0 to 4, as in case 28.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (214, v). A clip cached at (28, v) for the same name does not count as a
                // hit.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (214, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_Another_one_bites_the_dust" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (214, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_Careful_tree_falling" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (214, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_Chop_Chop" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (214, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_I_love_the_smell_of_pine_in_the_morning" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (214, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lumberjack_OH_now_I_have_a_splinter" );
                        break;
                }
                break;
            // Id 30 has five lines, cached under (30, 0) to (30, 4). Id 212 shares the names but
            // not the keys.
            case 30: //"Attacker_Magi_Apprentice"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (30, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_a_wizard_is_never_late" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (30, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_I_am_here_to_learn_magic" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (30, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_I_wonder_what_will_happen_if_i_open_this_book" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (30, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_one_day_i_will_be_a_great_mage" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (30, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_this_one_time_in_wizard_camp" );
                        break;
                }
                break;
            // Loads the same five asset names as case 30. Keep the two cases in step.
            case 212: //"Attacker_MagiApprentice_BadunaWarrior"
                // Range(0, 5) yields 0 to 4, as in case 30.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (212, v) only, so this id loads its own copy of each clip that id 30 may
                // already hold.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (212, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_a_wizard_is_never_late" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (212, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_I_am_here_to_learn_magic" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (212, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_I_wonder_what_will_happen_if_i_open_this_book" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (212, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_one_day_i_will_be_a_great_mage" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (212, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Magi_Apprentice_this_one_time_in_wizard_camp" );
                        break;
                }
                break;
            // Id 22 has five lines, cached under (22, 0) to (22, 4).
            case 22: //"Attacker_Marksman"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (22, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Marksman_Aah_I_love_the_smell_of_lead" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (22, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Marksman_I_got_your_face_in_my_sight" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (22, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Marksman_I_never_miss" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (22, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Marksman_Im_loaded_and_youre_locked" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (22, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Marksman_My_hands_dont_shake" );
                        break;
                }
                break;
            // Id 21 has five lines, cached under (21, 0) to (21, 4). Id 186 loads the same names
            // separately.
            case 21: //"Attacker_Monk"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (21, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_Breathe_in_Breathe_out" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (21, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_I_can_be_the_calm" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (21, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_i_serve_the_white_sage" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (21, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_you_can_try_to_bend_this_spoon" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (21, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_you_can_try_to_dodge_arrows" );
                        break;
                }
                break;
            // Loads the same five asset names as case 21. Keep the two cases in step.
            case 186: //"Attacker_Monk"
                // Range(0, 5) yields 0 to 4, as in case 21.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (186, v), never (21, v), so the two ids do not share cached clips.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (186, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_Breathe_in_Breathe_out" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (186, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_I_can_be_the_calm" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (186, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_i_serve_the_white_sage" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (186, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_you_can_try_to_bend_this_spoon" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (186, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Monk_you_can_try_to_dodge_arrows" );
                        break;
                }
                break;
            // Id 19 has four lines, cached under (19, 0) to (19, 3). Id 3197 repeats them under
            // its own keys.
            case 19: //"Attacker_Mortar_Team"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (19, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mortar_Team_Incoming_you_better_run" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (19, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mortar_Team_The_roof_yes_i_know_its_on_fire" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (19, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mortar_Team_What_is_that_smell" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (19, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mortar_Team_Where_is_the_detonator" );
                        break;
                }
                break;
            // Loads the same four asset names as case 19. Keep the two cases in step.
            case 3197: //"Attacker_Mortar_Team_Glory"
                // Range(0, 4) yields 0 to 3, as in case 19.
                tUnitVariant = Random.Range( 0, 4 );

                // Checks (3197, v). A hit needs an earlier call with id 3197 itself.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3197, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mortar_Team_Incoming_you_better_run" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3197, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mortar_Team_The_roof_yes_i_know_its_on_fire" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3197, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mortar_Team_What_is_that_smell" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3197, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mortar_Team_Where_is_the_detonator" );
                        break;
                }
                break;
            // Id 24 has four lines, cached under (24, 0) to (24, 3). Id 3202 uses the same names
            // with separate keys.
            case 24: //"Attacker_Quatermaster"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (24, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quartermaster_Arm_up_boys" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (24, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quartermaster_If_you_forget_logistics" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (24, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quartermaster_The_line_between_disorder" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (24, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quartermaster_You_better_shine_that_sword" );
                        break;
                }
                break;
            // Loads the same four asset names as case 24. Keep the two cases in step.
            case 3202: //"Attacker_Quatermaster"
                // Range(0, 4) yields 0 to 3, as in case 24.
                tUnitVariant = Random.Range( 0, 4 );

                // Checks (3202, v) only. Clips cached for id 24 are not found here.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3202, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quartermaster_Arm_up_boys" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3202, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quartermaster_If_you_forget_logistics" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3202, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quartermaster_The_line_between_disorder" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3202, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quartermaster_You_better_shine_that_sword" );
                        break;
                }
                break;
            // Id 5 has four lines, cached under (5, 0) to (5, 3).
            case 5: //"Attacker_Rhanger_the_Archon"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (5, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhanger_the_Archon_Kneel_before_your_archon" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (5, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhanger_the_Archon_my_judgement_is_death" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (5, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhanger_the_Archon_no_one_defies_the_will_of_the_archon" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (5, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhanger_the_Archon_what_I_say" );
                        break;
                }
                break;
            // Id 175 has five lines, cached under (175, 0) to (175, 4).
            case 175: //"Healer_Scholar_of_the_Kingdom"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (175, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scholar_of_the_Kingdom_I_can_read_you_like_an_open_book" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (175, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scholar_of_the_Kingdom_Knowledge_is_power" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (175, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scholar_of_the_Kingdom_Our_history_paves_the_path_to_who_we_become" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (175, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scholar_of_the_Kingdom_The_world_holds_many_stories" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (175, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scholar_of_the_Kingdom_You_look_like_you_have_a_story_to_tell" );
                        break;
                }
                break;
            // Id 33 has five lines, cached under (33, 0) to (33, 4). Id 3206 loads the same names
            // under its own keys.
            case 33: //"Attacker_Soothsayer"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (33, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_A_silver_for_your_future" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (33, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_All_i_offer_is_the_truth" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (33, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_I_can_tell_you_how_this_world_will_end" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (33, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_I_see_too_much" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (33, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_What_lie_beyond_this_world" );
                        break;
                }
                break;
            // Loads the same five asset names as case 33. Keep the two cases in step.
            case 3206: //"Attacker_Soothsayer"
                // Range(0, 5) yields 0 to 4, as in case 33.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3206, v). An entry that id 33 filled with the same name does not match.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3206, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_A_silver_for_your_future" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3206, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_All_i_offer_is_the_truth" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3206, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_I_can_tell_you_how_this_world_will_end" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3206, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_I_see_too_much" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3206, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Soothsayer_What_lie_beyond_this_world" );
                        break;
                }
                break;
            // Id 18 has five lines, cached under (18, 0) to (18, 4).
            case 18: //"Attacker_The_Ambassador"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (18, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Ambassador_Beyond_every_kings_ear_a_councilor" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (18, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Ambassador_I_didnt_make_up_the_rules" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (18, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Ambassador_In_diplomacy_you_need_two_things" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (18, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Ambassador_Life_is_like_a_game_of_chess" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (18, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Ambassador_Perhaps_we_can_negotiate" );
                        break;
                }
                break;
            // Id 9 has five lines, cached under (9, 0) to (9, 4).
            case 9: //"Attacker_The_Mountain_Keeper"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (9, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mountain_Keeper_Easy_Arathar" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (9, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mountain_Keeper_The_lord_of_the_mountain_watches_us" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (9, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mountain_Keeper_The_mountains_wind_is_restless" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (9, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mountain_Keeper_trespasser" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (9, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mountain_Keeper_Welcome_to_the_underpeaks" );
                        break;
                }
                break;
            // Id 25 has five lines, cached under (25, 0) to (25, 4). Id 213 shares the names with
            // separate keys.
            case 25: //"Attacker_Watchman"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (25, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_Halt_who_goes_there" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (25, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_Hold_you_are_not_allowed_in_here" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (25, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_Welcome_to_the_archon_court" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (25, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_You_identify_yourself" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (25, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_you_shall_not_pass" );
                        break;
                }
                break;
            // Loads the same five asset names as case 25. Keep the two cases in step.
            case 213: //"Attacker_Watchman_BadunaWarrior"
                // Range(0, 5) yields 0 to 4, as in case 25.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (213, v) only. Id 25's entries are not used for this id.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (213, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_Halt_who_goes_there" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (213, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_Hold_you_are_not_allowed_in_here" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (213, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_Welcome_to_the_archon_court" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (213, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_You_identify_yourself" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (213, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Watchman_you_shall_not_pass" );
                        break;
                }
                break;
            // Id 16 has five lines, cached under (16, 0) to (16, 4).
            case 16: //"Attacker_Wise_Scholar"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (16, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lore_Master_Books_I_have_one_or_two" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (16, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lore_Master_I_experience_so_others_may_learn" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (16, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lore_Master_I_have_no_patience_for_ignorant_people" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (16, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lore_Master_Knowledge_is_power" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (16, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lore_Master_What_I_know_is_but_a_small_island" );
                        break;
                }
                break;
            // Id 15 has five lines, cached under (15, 0) to (15, 4).
            case 15: //"Attacker_Wizard"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (15, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wizard_Abra_Kadabra" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (15, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wizard_One_day_ill_be_famous" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (15, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wizard_what_happen_when_you_mix_fire_and_magic" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (15, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wizard_what_is_wizard_favorite_spell_fireball" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (15, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wizard_Would_you_mind" );
                        break;
                }
                break;
            // Id 171 has five lines, cached under (171, 0) to (171, 4).
            case 171: //"Attacker_Winter_Spirit_Benarath"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (171, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Benarath_Care_to_feel_my_breath" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (171, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Benarath_I_Am_The_herald_of_winter" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (171, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Benarath_i_can_see_your_prints_in_the_snow" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (171, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Benarath_I_will_freeze_the_blood_in_your" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (171, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Benarath_You_will_make_an_excellent_statue_in_my_halls" );
                        break;
                }
                break;
            // Id 152 has five lines, cached under (152, 0) to (152, 4).
            case 152: //"Attacker_Bishbash_Copperfist"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (152, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Bishbash_Copperfist_bash_stop_making_bad_smell" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (152, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Bishbash_Copperfist_i_am_bish_and_i_am_bash" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (152, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Bishbash_Copperfist_I_am_smarter" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (152, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Bishbash_Copperfist_I_will_smash_you" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (152, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Bishbash_Copperfist_What_are_you_i_think_thats_food" );
                        break;
                }
                break;
            // Id 176 has five lines, cached under (176, 0) to (176, 4). Id 3204 loads the same
            // names under its own keys.
            case 176: //"Healer_Diplomat"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (176, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_Greetings_ambassador" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (176, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_I_welcome_you_on_behalf" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (176, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_Lies_are_more_powerful" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (176, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_you_got_your_blades" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (176, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_you_lead_an_army" );
                        break;
                }
                break;
            // Loads the same five asset names as case 176. Keep the two cases in step.
            case 3204: //"Healer_Diplomat"
                // Range(0, 5) yields 0 to 4, as in case 176.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3204, v). Clips that id 176 has cached are not returned for this id.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3204, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_Greetings_ambassador" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3204, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_I_welcome_you_on_behalf" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3204, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_Lies_are_more_powerful" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3204, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_you_got_your_blades" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3204, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Diplomat_you_lead_an_army" );
                        break;
                }
                break;
            // Id 177 has four lines, cached under (177, 0) to (177, 3).
            case 177: //"Defender_Dorn_Earthdweller"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (177, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dorn_Earthdweller_Make_one_wrong_move_and" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (177, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dorn_Earthdweller_Ready_or_not_here_I_come" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (177, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dorn_Earthdweller_Ugh_where_did_my" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (177, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dorn_Earthdweller_Your_back_looks_like_a_good_place" );
                        break;
                }
                break;
            // Id 167 has five lines, cached under (167, 0) to (167, 4).
            case 167: //"Defender_Exiled_Guard"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (167, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Exiled_Guard_Face_me_in_battle" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (167, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Exiled_Guard_I_am_a_soldier" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (167, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Exiled_Guard_you_can_always_count_on_my_shield" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (167, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Exiled_Guard_you_will_never_catch_me_offguard" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (167, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Exiled_Guard_Your_arrows_will_not_hurt_me" );
                        break;
                }
                break;
            // Id 162 has five lines, cached under (162, 0) to (162, 4).
            case 162: //"Attacker_Frosted_Queen"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (162, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Frostmage_freeze" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (162, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Frostmage_my_heart_has_no_room_for_mercy" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (162, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Frostmage_prepare_for_winters_coming" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (162, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Frostmage_would_you_like_to_fell_caldars_breath" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (162, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Frostmage_your_death_will_be_a_cold_one" );
                        break;
                }
                break;
            // Id 143 has five lines, cached under (143, 0) to (143, 4).
            case 143: //"Attacker_Galrin_Ironfist"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (143, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Galrin_Ironfist_Face_meet_fists" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (143, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Galrin_Ironfist_I_dont_need_a_hammer_to_break_you_in_two" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (143, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Galrin_Ironfist_I_think_its_time_for_brawling" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (143, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Galrin_Ironfist_Well_met_lad" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (143, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Galrin_Ironfist_You_picked_the_wrong_dwarf" );
                        break;
                }
                break;
            // Id 172 has five lines, cached under (172, 0) to (172, 4).
            case 172: //"Defender_Ganglionor"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (172, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ganglionor_I_will_destroy_your_tiny_castles" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (172, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ganglionor_Worship_me_like_a_god" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (172, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ganglionor_My_breath_can_melt_your_most_powerful_arms" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (172, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ganglionor_My_tail_can_break_any_wall_you_raise" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (172, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ganglionor_Your_people_will_banish_under_my_claws" );
                        break;
                }
                break;
            // Id 154 has five lines, cached under (154, 0) to (154, 4).
            case 154: //"Attacker_Goblinosaurus"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (154, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinosaurus_Did_someone_call_the_mechazarous" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (154, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinosaurus_I_call_him_G_Rex" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (154, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinosaurus_I_might_be_small_but_he_isnt" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (154, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinosaurus_Opps_i_didnt_mean_to_squash_your_catapult" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (154, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinosaurus_Say_hello_to_my_little_friend" );
                        break;
                }
                break;
            // Id 156 has five lines, cached under (156, 0) to (156, 4).
            case 156: //"Attacker_Hexer"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (156, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Hexer_Curse_You" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (156, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Hexer_Jump_little_frog_jump" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (156, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Hexer_Thats_not_what_i_meant_aaah" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (156, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Hexer_You_better_bark_cause_you_aint_biting" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (156, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Hexer_You_look_good_with_whiskers_on_your_face" );
                        break;
                }
                break;
            // Id 149 has five lines, cached under (149, 0) to (149, 4).
            case 149: //"Attacker_Jakkar_the_Barbarian"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (149, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Jakkar_the_Barbarian_ancestors_are_with_him" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (149, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Jakkar_the_Barbarian_can_break_a_sword" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (149, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Jakkar_the_Barbarian_does_not_smash_jakkar_shatters" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (149, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Jakkar_the_Barbarian_eat_orcs_for_breakfest" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (149, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Jakkar_the_Barbarian_negotiate_with_a_sword" );
                        break;
                }
                break;
            // Id 144 has five lines, cached under (144, 0) to (144, 4).
            case 144: //"Attacker_Kelazar_the_Witch_Hunter"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (144, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kelazar_the_Witch_Hunter_I_have_seen_the_horrors_this_world_has" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (144, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kelazar_the_Witch_Hunter_I_release_you_from_this_world" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (144, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kelazar_the_Witch_Hunter_No_I_dont_just_hunt_witches" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (144, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kelazar_the_Witch_Hunter_Some_men_are_more_monster" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (144, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kelazar_the_Witch_Hunter_Your_heart_doesnt_need_to_be_black" );
                        break;
                }
                break;
            // Id 166 has five lines, cached under (166, 0) to (166, 4).
            case 166: //"Attacker_Mageslayer"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (166, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mageslayer_Come_on_cast_the_spell_on_me" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (166, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mageslayer_Im_going_to_dispel_you_from_this_world" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (166, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mageslayer_My_name_is_the_mage_slayer" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (166, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mageslayer_Nothing_can_hide_magic" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (166, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Mageslayer_You_can_teleport_away_of_you_like" );
                        break;
                }
                break;
            // Id 234 has seven lines, cached under (234, 0) to (234, 6).
            case 234: //"Attacker_Lady_Stormborn"
                // Range(0, 7) yields 0 to 6, matching the seven inner cases.
                tUnitVariant = Random.Range( 0, 7 );

                // A draw of 6 checks (234, 6) alone, and on a miss loads the seventh name below.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (234, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Stormborn_all_men_must_die_but_we_are_not_men" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (234, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Stormborn_you_will_learn_to_fear_my_valkyries" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (234, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Stormborn_men_are_weak" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (234, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Stormborn_i_will_what_is_mine_with_fire_and_blood" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (234, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Stormborn_those_who_sit_at_their_Ivory_towers_shall_soon_fall" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (234, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Stormborn_i_am_not_your_little_princess" );
                        break;
                    case 6:
                        // Variant 6; a clip loaded here is cached as (234, 6).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Stormborn_i_will_answer_injustice_with_justice" );
                        break;
                }
                break;
            // Id 155 has five lines, cached under (155, 0) to (155, 4).
            case 155: //"Attacker_Momento"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (155, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Momento_Eternity_is_within_my_reach" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (155, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Momento_The_tides_of_time_wait_for_no_one" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (155, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Momento_tick_tock_tick_tock" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (155, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Momento_time_move_in_one_direction" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (155, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Momento_Your_time_is_up" );
                        break;
                }
                break;
            // Id 174 has five lines, cached under (174, 0) to (174, 4).
            case 174: //"Defender_The_Onslaught"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (174, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Onslaught_brace_yourself_im_coming_for_u" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (174, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Onslaught_Im_the_onslaught_filith" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (174, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Onslaught_No_wall_i_cant_break" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (174, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Onslaught_No_weapon_you_have_can_harm_me" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (174, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Onslaught_Nothing_can_stop_me" );
                        break;
                }
                break;
            // Id 147 has five lines, cached under (147, 0) to (147, 4).
            case 147: //"Attacker_The_Pale_Skin"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (147, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Paleskin_Cold_so_cold" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (147, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Paleskin_Let_me_embrace_you" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (147, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Paleskin_Must_end_the_warmth" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (147, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Paleskin_Winter_is_here" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (147, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Paleskin_Your_end_is_coming" );
                        break;
                }
                break;
            // Id 228 has six lines, cached under (228, 0) to (228, 5).
            case 228: //"Summoner_Broodmother"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (228, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Broodmother_all_the_hatred_i_become_i_will_bestow_to_you" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (228, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Broodmother_i_will_groom_you_into_a_nice_meal" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (228, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Broodmother_ive_promised_you_to_my_children" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (228, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Broodmother_my_queens_will_spread_across_the_land" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (228, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Broodmother_you_are_hardly_the_banquet_youre_made_out_to_be" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (228, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Broodmother_you_will_not_like_what_i_can_hatch" );
                        break;
                }
                break;
            // Id 169 has five lines, cached under (169, 0) to (169, 4). Id 3199 loads the same
            // names separately.
            case 169: //"Healer_Pathfinder"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (169, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_I_know_this_land_like_the_back_of_my_hand" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (169, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_I_know_what_beasts_hunt_here_at_night" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (169, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_Nature_hides_its_secrets_well" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (169, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_Pathfinders_first_lesson_always_know_your_route" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (169, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_The_path_reveals_itself_for_those" );
                        break;
                }
                break;
            // Loads the same five asset names as case 169. Keep the two cases in step.
            case 3199: //"Healer_Pathfinder"
                // Range(0, 5) yields 0 to 4, as in case 169.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3199, v) only, so a clip id 169 has already loaded is loaded once more
                // for this id.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3199, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_I_know_this_land_like_the_back_of_my_hand" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3199, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_I_know_what_beasts_hunt_here_at_night" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3199, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_Nature_hides_its_secrets_well" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3199, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_Pathfinders_first_lesson_always_know_your_route" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3199, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pathfinder_The_path_reveals_itself_for_those" );
                        break;
                }
                break;
            // Id 164 has five lines, cached under (164, 0) to (164, 4).
            case 164: //"Attacker_Phoenix_Hatchling"
                // Range(0, 5) yields 0 to 4. The five asset names end in 1 to 5, so variant n
                // loads the name ending in n + 1.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (164, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Phoenix_Phoenix1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (164, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Phoenix_Phoenix2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (164, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Phoenix_Phoenix3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (164, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Phoenix_Phoenix4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (164, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Phoenix_Phoenix5" );
                        break;
                }
                break;
            // Id 237 has six lines, cached under (237, 0) to (237, 5).
            case 237: //"Summoner_Army_of_the_Dead"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (237, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Army_of_the_Dead_i_choose_war" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (237, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Army_of_the_Dead_join_us_or_stay_with_mortician" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (237, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Army_of_the_Dead_more_souls_for_the_master" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (237, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Army_of_the_Dead_the_way_is_shut" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (237, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Army_of_the_Dead_you_cant_kill_the_dead" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (237, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Army_of_the_Dead_you_keep_what_you_kill" );
                        break;
                }
                break;
            // Id 236 has five lines, cached under (236, 0) to (236, 4).
            case 236: //"Attacker_Quickhands"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (236, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quickhands_ahhh_cut_cut_cut" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (236, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quickhands_can_taste_a_thousand_cuts" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (236, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quickhands_i_hope_you_brought_enough_swords_with_you" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (236, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quickhands_slice_you_up_i_will" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (236, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Quickhands_there_will_be_nothing_left_when_im_done_with_you" );
                        break;
                }
                break;
            // Id 153 has five lines, cached under (153, 0) to (153, 4). Id 3190 shares the names
            // but not the keys.
            case 153: //"Attacker_Rogue"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (153, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_I_am_a_women_of_many_talents" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (153, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_I_would_watch_my_back_if_were_you" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (153, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_My_blade_and_skill_are_for_hire" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (153, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_You_think_this_is_a_game" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (153, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_Youll_never_see_me_coming" );
                        break;
                }
                break;
            // Loads the same five asset names as case 153. Keep the two cases in step.
            case 3190: //"Attacker_Rogue"
                // Range(0, 5) yields 0 to 4, as in case 153.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3190, v). Entries stored for id 153 are never a hit here.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3190, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_I_am_a_women_of_many_talents" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3190, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_I_would_watch_my_back_if_were_you" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3190, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_My_blade_and_skill_are_for_hire" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3190, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_You_think_this_is_a_game" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3190, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rogue_Youll_never_see_me_coming" );
                        break;
                }
                break;
            // Id 157 has five lines, cached under (157, 0) to (157, 4).
            case 157: //"Healer_Sandshaper"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (157, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sandshaper_I_will_squash_you_like_a_scarab" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (157, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sandshaper_The_desert_holds_many_perils" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (157, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sandshaper_The_desert_wind_spoke_of_your_arrival" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (157, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sandshaper_The_sand_empire_shall_be_reborn" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (157, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sandshaper_The_sands_move" );
                        break;
                }
                break;
            // Id 173 has five lines, cached under (173, 0) to (173, 4).
            case 173: //"Attacker_Scoundrel"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (173, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scoundrel_did_the_sun_come_out" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (173, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scoundrel_i_must_be_a_snowflake" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (173, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scoundrel_i_think_i_am_lost" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (173, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scoundrel_no_need_for_that_cupcake_dear" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (173, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scoundrel_you_must_be_a_thief_love" );
                        break;
                }
                break;
            // Id 168 has five lines, cached under (168, 0) to (168, 4). Id 3196 loads the same
            // names under its own keys.
            case 168: //"Attacker_Stone_Slinger"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (168, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_Another_perfect_shot" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (168, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_I_am_faster_than_you" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (168, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_That_stone_will_be_on_your_head" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (168, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_Try_and_get_me" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (168, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_You_wount_catch_me_so_easily" );
                        break;
                }
                break;
            // Loads the same five asset names as case 168. Keep the two cases in step.
            case 3196: //"Attacker_Stone_Slinger"
                // Range(0, 5) yields 0 to 4, as in case 168.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3196, v) only. Id 168's cached clips do not satisfy it.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3196, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_Another_perfect_shot" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3196, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_I_am_faster_than_you" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3196, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_That_stone_will_be_on_your_head" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3196, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_Try_and_get_me" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3196, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Stone_Slinger_You_wount_catch_me_so_easily" );
                        break;
                }
                break;
            // Id 160 has five lines, cached under (160, 0) to (160, 4). Id 3188 repeats them with
            // its own keys.
            case 160: //"Attacker_Street_Mage"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (160, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_A_magician_never_reveal_its_secrets" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (160, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_Now_you_see_it_soon_you_wount" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (160, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_Want_to_make_a_bet_on_it" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (160, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_Was_this_the_card_you_picked" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (160, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_Would_you_like_to_see_some_tricks" );
                        break;
                }
                break;
            // Loads the same five asset names as case 160. Keep the two cases in step.
            case 3188: //"Street_Mage_Attacker"
                // Range(0, 5) yields 0 to 4, as in case 160.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3188, v). A clip cached at (160, v) for the same name is not found.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3188, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_A_magician_never_reveal_its_secrets" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3188, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_Now_you_see_it_soon_you_wount" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3188, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_Want_to_make_a_bet_on_it" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3188, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_Was_this_the_card_you_picked" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3188, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Street_Mage_Would_you_like_to_see_some_tricks" );
                        break;
                }
                break;
            // Id 145 has five lines, cached under (145, 0) to (145, 4).
            case 145: //"Attacker_The_Countess"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (145, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Countess_All_glory_to_the_archons" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (145, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Countess_Can_I_tell_you_a_secret" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (145, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Countess_Everyone_holds_a_mask" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (145, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Countess_I_welcome_you_visitor" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (145, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Countess_Welcome_to_my_bar" );
                        break;
                }
                break;
            // Id 148 has five lines, cached under (148, 0) to (148, 4).
            case 148: //"Attacker_The_Dark_Wanderer"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (148, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dark_Wanderer_All_things_broken_are_more_dangerous_than_whole" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (148, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dark_Wanderer_I_am_cursed_by_those_who_i_hate" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (148, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dark_Wanderer_I_have_lost_my_mortality" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (148, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dark_Wanderer_My_power_only_grows" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (148, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Dark_Wanderer_You_know_nothing_stranger" );
                        break;
                }
                break;
            // Id 161 has five lines, cached under (161, 0) to (161, 4).
            case 161: //"Attacker_The_Illusionist"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (161, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Illusionist_Didnt_your_mother_thought_you" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (161, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Illusionist_I_can_make_your_greatest_dreams" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (161, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Illusionist_I_make_the_imagination_into_reality" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (161, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Illusionist_Never_follow_the_light" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (161, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Illusionist_Your_eyes_are_you_greatest_enemy" );
                        break;
                }
                break;
            // Id 246 has five lines, cached under (246, 0) to (246, 4).
            case 246: //"Summor_Dream_Catcher"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (246, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dream_Catcher_i_see_u_are_impressed" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (246, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dream_Catcher_our_mistress_of_dreams_is_my_goddess" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (246, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dream_Catcher_those_who_dare_dream_their_ambition" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (246, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dream_Catcher_witness_the_glory_of_your_dreams" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (246, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dream_Catcher_you_are_staring_at_a_mirage" );
                        break;
                }
                break;
            // Id 146 has five lines, cached under (146, 0) to (146, 4).
            case 146: //"Attacker_The_Majordomo"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (146, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Majordomo_Behind_me_stand_your_downfall" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (146, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Majordomo_I_am_the_majordomo" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (146, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Majordomo_I_have_never_lost_a_battle" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (146, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Majordomo_My_army_is_unstoppable" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (146, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Majordomo_War_never_changes_unless_im_involved" );
                        break;
                }
                break;
            // Id 42 has four lines, cached under (42, 0) to (42, 3).
            case 42: //"Defender_The_Mazekeeper"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (42, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mazekeeper_i_think_youve_come_to_the_wrong_place" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (42, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mazekeeper_My_house_my_rules" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (42, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mazekeeper_Welcome_to_my_maze" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (42, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mazekeeper_Where_am_i_you_will_find_soon_enough" );
                        break;
                }
                break;
            // Id 158 has five lines, cached under (158, 0) to (158, 4). Id 3205 loads the same
            // names separately.
            case 158: //"Attacker_The_Mortician"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (158, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_Everything_that_falls_can_eventually_raise" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (158, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_I_bring_the_dead_to_rest" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (158, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_My_shovel_is_useful_for_digging_graves" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (158, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_Rest_in_pieces" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (158, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_Touch_one_of_my_graves" );
                        break;
                }
                break;
            // Loads the same five asset names as case 158. Keep the two cases in step.
            case 3205: //"Attacker_The_Mortician"
                // Range(0, 5) yields 0 to 4, as in case 158.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (3205, v) only, so id 158's entries give no hit here.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (3205, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_Everything_that_falls_can_eventually_raise" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (3205, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_I_bring_the_dead_to_rest" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (3205, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_My_shovel_is_useful_for_digging_graves" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (3205, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_Rest_in_pieces" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (3205, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Mortician_Touch_one_of_my_graves" );
                        break;
                }
                break;
            // Id 165 has five lines, cached under (165, 0) to (165, 4).
            case 165: //"Defender_The_Sentinel"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (165, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Sentinel_Approach_at_your_own_peril" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (165, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Sentinel_Death_looms_close" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (165, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Sentinel_I_am_the_eternal_watcher" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (165, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Sentinel_Traspassers_beware" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (165, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Sentinel_You_stand_beneath_gloomwatch_keep" );
                        break;
                }
                break;
            // Id 150 has five lines, cached under (150, 0) to (150, 4).
            case 150: //"Attacker_The_Tormentor"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (150, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tormentor_Feel_comfortable_in_that_chair" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (150, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tormentor_I_am_going_to_enjoy_this" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (150, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tormentor_In_this_chambers" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (150, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tormentor_Not_even_lazarus_can_match_my_knowledge" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (150, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tormentor_They_call_me_willbreaker" );
                        break;
                }
                break;
            // Id 92 has four lines, cached under (92, 0) to (92, 3).
            case 92: //"Attacker_Unrelenting_Rider"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (92, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Unrelenting_Rider_from_above_you_are_all_insects" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (92, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Unrelenting_Rider_I_do_not_yield_i_do_not_relent" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (92, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Unrelenting_Rider_no_land_river_or_mountain" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (92, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Unrelenting_Rider_this_one_fight_you_will_not_win" );
                        break;
                }
                break;
            // Id 170 has five lines, cached under (170, 0) to (170, 4).
            case 170: //"Attacker_Wandering_Swordmaster"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (170, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wandering_Swordmaster_My_blade_is_for_hire" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (170, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wandering_Swordmaster_MY_honor_was_tarnished" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (170, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wandering_Swordmaster_Once_I_had_a_name" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (170, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wandering_Swordmaster_One_day_I_will_return_home" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (170, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wandering_Swordmaster_One_day_my_honour" );
                        break;
                }
                break;
            // Id 159 has five lines, cached under (159, 0) to (159, 4).
            case 159: //"Attacker_Warlock"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (159, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warlock_I_am_in_control" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (159, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warlock_i_have_many_ways_to_cause_you_pain" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (159, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warlock_let_me_show_you_what_i_can_do" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (159, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warlock_what_i_call_from_the_nethers" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (159, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warlock_You_couldnt_possibly_understand_my_power" );
                        break;
                }
                break;
            // Id 94 has four lines, cached under (94, 0) to (94, 3).
            case 94: //"Defender_Ashenwalker"
                // Range(0, 4) yields 0 to 3. The asset names end in 1 to 4, so variant 0 loads the
                // one ending in 1.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (94, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ashenwalker_Ashenwalker1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (94, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ashenwalker_Ashenwalker2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (94, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ashenwalker_Ashenwalker3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (94, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Ashenwalker_Ashenwalker4" );
                        break;
                }
                break;
            // Id 99 has four lines, cached under (99, 0) to (99, 3).
            case 99: //"Attacker_Banshee"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (99, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Banshee_I_am_so_lonley_in_here" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (99, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Banshee_The_Archon_and_his_men" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (99, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Banshee_Who_dare_enter_my_grave" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (99, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Banshee_Your_a_liar_go_away" );
                        break;
                }
                break;
            // Id 89 has five lines, cached under (89, 0) to (89, 4).
            case 89: //"Defender_Barghest"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (89, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Barghest_Barghest1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (89, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Barghest_Barghest2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (89, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Barghest_Barghest3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (89, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Barghest_Barghest4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (89, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Barghest_Barghest5" );
                        break;
                }
                break;
            // Id 100 has five lines, cached under (100, 0) to (100, 4).
            case 100: //"Caretaker_Dread_Knight"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (100, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacktails_Blacktails1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (100, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacktails_Blacktails2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (100, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacktails_Blacktails3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (100, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacktails_Blacktails4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (100, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blacktails_Blacktails5" );
                        break;
                }
                break;
            // Id 76 has five lines, cached under (76, 0) to (76, 4).
            case 76: //"Defender_Cerberus"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (76, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cerberus_Cerberus1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (76, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cerberus_Cerberus2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (76, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cerberus_Cerberus3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (76, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cerberus_Cerberus4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (76, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Cerberus_Cerberus5" );
                        break;
                }
                break;
            // Id 78 has four lines, cached under (78, 0) to (78, 3).
            case 78: //"Attacker_Doppelganger"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (78, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doppelganger_I_go_by_many_names" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (78, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doppelganger_now_you_see_me_now_you_dont" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (78, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doppelganger_they_call_me_the_face_thief" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (78, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Doppelganger_who_am_I" );
                        break;
                }
                break;
            // Id 179 has five lines, cached under (179, 0) to (179, 4).
            case 179: //"Defender_Dragonor_the_Mighty"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (179, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dragonor_the_Mighty_My_masters_are" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (179, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dragonor_the_Mighty_my_shield_cannot_be_broken" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (179, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dragonor_the_Mighty_my_will_doesnt_falter" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (179, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dragonor_the_Mighty_the_power_of_dragons_is_mine" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (179, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dragonor_the_Mighty_the_strength_of_dragons" );
                        break;
                }
                break;
            // Id 80 has five lines, cached under (80, 0) to (80, 4).
            case 80: //"Attacker_Dreadnought"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (80, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dreaddon_Attack_my_knights" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (80, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dreaddon_Despair_child_for_I_shall" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (80, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dreaddon_I_am_the_blade_in_the_darkness" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (80, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dreaddon_No_one_can_stop_the_shadow_legion" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (80, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dreaddon_WE_are_the_shadows" );
                        break;
                }
                break;
            // Id 235 has six lines, cached under (235, 0) to (235, 5).
            case 235: //"Summoner_Felcaster"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (235, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Felcaster_come_into_the_darkness" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (235, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Felcaster_destruction_never_felt_so_good" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (235, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Felcaster_feel_the_power_of_the_fel" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (235, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Felcaster_many_fear_of_death_i_just_exploit_it" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (235, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Felcaster_you_are_far_from_home_arnt_you" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (235, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Felcaster_you_will_crumble_under_my_fel" );
                        break;
                }
                break;
            // Id 231 has six lines, cached under (231, 0) to (231, 5).
            case 231: //"Summoner_Arch_Devil"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (231, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Arch_Devil_black_as_the_devil_hot_as_hell" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (231, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Arch_Devil_have_you_seen_the_face_of_the_devil" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (231, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Arch_Devil_i_take_no_part_in_who_goes_to_hell" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (231, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Arch_Devil_was_he_a_fallen_angel" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (231, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Arch_Devil_what_would_lucifer_do" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (231, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Arch_Devil_when_youre_in_hell_only_i_can_point_you_the_way_out" );
                        break;
                }
                break;
            // Id 97 has five lines, cached under (97, 0) to (97, 4). Id 223 uses the same names
            // with separate keys.
            case 97: //"Attacker_Erinyes"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (97, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_I_am_harmless_dear_Really" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (97, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_Oh_my_You_ARE_a_treat" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (97, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_Why_so_shy_I_dont_bite_Usually_laughter" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (97, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_You_smell_DELECIOUS_dear" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (97, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_You_think_you_can_harm_me_Come_closer_now_then_Dear" );
                        break;
                }
                break;
            // Loads the same five asset names as case 97. Keep the two cases in step.
            case 223: //"Erinyes_Attacker"
                // Range(0, 5) yields 0 to 4, as in case 97.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (223, v). A clip id 97 cached under (97, v) does not count.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (223, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_I_am_harmless_dear_Really" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (223, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_Oh_my_You_ARE_a_treat" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (223, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_Why_so_shy_I_dont_bite_Usually_laughter" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (223, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_You_smell_DELECIOUS_dear" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (223, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Erinyes_You_think_you_can_harm_me_Come_closer_now_then_Dear" );
                        break;
                }
                break;
            // Id 13 has five lines, cached under (13, 0) to (13, 4).
            case 13: //"Defender_Faceless_Knight"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (13, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Faceless_Knight_I_came_for_your_heard" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (13, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Faceless_Knight_I_like_your_face" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (13, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Faceless_Knight_Look_at_me" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (13, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Faceless_Knight_There_is_no_hope_for_you" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (13, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Faceless_Knight_Your_efforts_are_futile" );
                        break;
                }
                break;
            // Id 86 has four lines, cached under (86, 0) to (86, 3).
            case 86: //"Attacker_Garuganoth"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (86, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Garuganoth_Gaze_upon_your_doom" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (86, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Garuganoth_I_am_the_incarnation_of_power" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (86, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Garuganoth_Kneel" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (86, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Garuganoth_The_Earth_cries_with_every_step_i_take" );
                        break;
                }
                break;
            // Id 105 has five lines, cached under (105, 0) to (105, 4).
            case 105: //"Defender_Goblinim"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (105, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinim_Goblinim1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (105, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinim_Goblinim2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (105, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinim_Goblinim3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (105, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinim_Goblinim4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (105, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Goblinim_Goblinim5" );
                        break;
                }
                break;
            // Id 75 has five lines, cached under (75, 0) to (75, 4).
            case 75: //"Attacker_Golem_Zaya"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (75, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Golem_Zaya_Golem_Zaya1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (75, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Golem_Zaya_Golem_Zaya2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (75, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Golem_Zaya_Golem_Zaya3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (75, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Golem_Zaya_Golem_Zaya4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (75, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Golem_Zaya_Golem_Zaya5" );
                        break;
                }
                break;
            // Id 96 has five lines, cached under (96, 0) to (96, 4).
            case 96: //"Defender_Harpies"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (96, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Harpies_Harpies1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (96, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Harpies_Harpies2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (96, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Harpies_Harpies3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (96, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Harpies_Harpies4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (96, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Harpies_Harpies5" );
                        break;
                }
                break;
            // Id 91 has seven lines, cached under (91, 0) to (91, 6).
            case 91: //"Attacker_Kalzaerim_the_Malignant"
                // Range(0, 7) yields 0 to 6, matching the seven inner cases.
                tUnitVariant = Random.Range( 0, 7 );

                // For example, a draw of 3 checks (91, 3) and leaves (91, 0) to (91, 2) and (91,
                // 4) to (91, 6) untouched.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (91, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kalzaerim_the_Malignant_I_am_a_god" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (91, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kalzaerim_the_Malignant_I_am_kalzaerim_the_malignant" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (91, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kalzaerim_the_Malignant_I_smell_you_little_thief" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (91, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kalzaerim_the_Malignant_My_power_can_shatter_mountains" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (91, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kalzaerim_the_Malignant_Who_dare_enter_my_lair" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (91, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kalzaerim_the_Malignant_Your_puny_weapons_cannot" );
                        break;
                    case 6:
                        // Variant 6; a clip loaded here is cached as (91, 6).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kalzaerim_the_Malignant_I_can_hear_your_heart" );
                        break;
                }
                break;
            // Id 93 has five lines, cached under (93, 0) to (93, 4). Id 222 loads the same names
            // under its own keys.
            case 93: //"Healer_Manticore"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (93, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (93, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (93, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (93, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (93, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore5" );
                        break;
                }
                break;
            // Loads the same five asset names as case 93. Keep the two cases in step.
            case 222: //"Healer_Manticore"
                // Range(0, 5) yields 0 to 4, as in case 93.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (222, v) only. Entries that id 93 filled are not reused.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (222, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (222, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (222, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (222, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (222, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Manticore_Manticore5" );
                        break;
                }
                break;
            // Id 82 has six lines, cached under (82, 0) to (82, 5).
            case 82: //"Attacker_Medusa"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (82, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Medusa_Come_closer_now_handsome" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (82, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Medusa_I_want_to_see_your_face" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (82, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Medusa_Im_so_lonely_you_should_stay_forever" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (82, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Medusa_This_land_holds_all_my_lovers" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (82, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Medusa_Who_is_this_did_you_come_rescue" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (82, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Medusa_Why_dont_you_look_at_me" );
                        break;
                }
                break;
            // Id 95 has five lines, cached under (95, 0) to (95, 4).
            case 95: //"Attacker_Nightwalker"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (95, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Nightwalker_I_am_hungry" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (95, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Nightwalker_I_can_smell_human_flesh" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (95, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Nightwalker_It_is_time_for_dinner" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (95, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Nightwalker_The_light_it_burns" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (95, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Nightwalker_When_the_night_comes" );
                        break;
                }
                break;
            // Id 85 has five lines, cached under (85, 0) to (85, 4).
            case 85: //"Attacker_Overseer"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (85, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Overseer_Archers_unleash_your" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (85, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Overseer_Arr_you_shall_die" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (85, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Overseer_Garom_Into_formation" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (85, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Overseer_Kill_them_all" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (85, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Overseer_Weaklings_move_forward" );
                        break;
                }
                break;
            // Id 77 has five lines, cached under (77, 0) to (77, 4).
            case 77: //"Attacker_Patriarch_Vangharr"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (77, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Patriarch_Vangharr_Huh_I_Didnt_expect_company_so_soon" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (77, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Patriarch_Vangharr_Oh_it_is_a_pleasure_to_meet_such_a" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (77, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Patriarch_Vangharr_Oh_you_must_be_confused" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (77, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Patriarch_Vangharr_Rise_creatues_of_the_night" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (77, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Patriarch_Vangharr_Those_who_enter_never_leave" );
                        break;
                }
                break;
            // Id 163 has five lines, cached under (163, 0) to (163, 4).
            case 163: //"Attacker_Plaguebringer"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (163, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Plaguebringer_After_my_passing_nothing_lives" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (163, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Plaguebringer_Can_you_feel_the_rot_that_grows" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (163, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Plaguebringer_I_am_the_essence_of_corruption" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (163, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Plaguebringer_I_am_the_wailing_death" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (163, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Plaguebringer_Plague_is_coming_for_you" );
                        break;
                }
                break;
            // Id 83 has five lines, cached under (83, 0) to (83, 4).
            case 83: //"Attacker_Queen_of_Spiders"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (83, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Queen_of_Spiders_Eat_my_children" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (83, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Queen_of_Spiders_I_am_the_queen_of_spiders" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (83, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Queen_of_Spiders_My_children_are_hungry" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (83, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Queen_of_Spiders_The_web_is_tightning" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (83, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Queen_of_Spiders_You_are_not_leaving_this_place" );
                        break;
                }
                break;
            // Id 103 has five lines, cached under (103, 0) to (103, 4).
            case 103: //"Attacker_Reaper"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (103, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Reaper_Ah_new_recruit_for_my_experiments" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (103, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Reaper_Hm_my_skeleton_squad_could_use" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (103, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Reaper_I_wouldnt_do_that_if_i_were_you" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (103, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Reaper_My_beast_is_hungry" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (103, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Reaper_We_all_die_eventually" );
                        break;
                }
                break;
            // Id 98 has three lines, cached under (98, 0) to (98, 2). Id 219 repeats them with its
            // own keys.
            case 98: //"Attacker_Salamander"
                // Range(0, 3) yields 0 to 2, matching the three inner cases.
                tUnitVariant = Random.Range( 0, 3 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (98, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Salamander_Hold_your_breath" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (98, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Salamander_The_terror_below_shall" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (98, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Salamander_you_shall_not_see" );
                        break;
                }
                break;
            // Loads the same three asset names as case 98. Keep the two cases in step.
            case 219: //"Salamander_Attacker"
                // Range(0, 3) yields 0 to 2, as in case 98.
                tUnitVariant = Random.Range( 0, 3 );

                // Checks (219, v). Id 98's cached clips for these names are not found here.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (219, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Salamander_Hold_your_breath" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (219, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Salamander_The_terror_below_shall" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (219, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Salamander_you_shall_not_see" );
                        break;
                }
                break;
            // Id 88 has five lines, cached under (88, 0) to (88, 4).
            case 88: //"Summoner_Scavenger"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (88, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scavenger_Dont_run_im_going_to_take" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (88, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scavenger_I_smell_a_human_around_here" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (88, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scavenger_Just_a_flesh_wound" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (88, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scavenger_Ooo_you_are_bleeding" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (88, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Scavenger_Rip_and_rend" );
                        break;
                }
                break;
            // Id 102 has five lines, cached under (102, 0) to (102, 4).
            case 102: //"Attacker_Skeleton_Squad"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (102, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skeleton_Squad_Skeleton_Squad1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (102, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skeleton_Squad_Skeleton_Squad2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (102, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skeleton_Squad_Skeleton_Squad3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (102, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skeleton_Squad_Skeleton_Squad4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (102, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skeleton_Squad_Skeleton_Squad5" );
                        break;
                }
                break;
            // Id 104 has five lines, cached under (104, 0) to (104, 4).
            case 104: //"Attacker_Spiderlings"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (104, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Spiderlings_Spiderlings1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (104, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Spiderlings_Spiderlings2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (104, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Spiderlings_Spiderlings3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (104, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Spiderlings_Spiderlings4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (104, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Spiderlings_Spiderlings5" );
                        break;
                }
                break;
            // Id 74 has five lines, cached under (74, 0) to (74, 4).
            case 74: //"Defender_The_Witch_Queen"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (74, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Witch_Queen_Awake_Dark_spirits_and_hear_my_call" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (74, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Witch_Queen_My_payment_is_blood_your_blood" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (74, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Witch_Queen_The_forest_is_foul_and_full_of_foul_things" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (74, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Witch_Queen_Who_entered_uninvited_expect_uncomfortable_greetings" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (74, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Witch_Queen_You_will_be_mine_eventually" );
                        break;
                }
                break;
            // Id 79 has four lines, cached under (79, 0) to (79, 3).
            case 79: //"Healer_The_Butcher"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (79, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Butcher_bring_me_some_meat_to_cut" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (79, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Butcher_like_lamb_to_the_slaughter" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (79, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Butcher_whose_hungry" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (79, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Butcher_you_look_like_fine_specimen" );
                        break;
                }
                break;
            // Id 84 has five lines, cached under (84, 0) to (84, 4).
            case 84: //"Healer_The_Goblin_King"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (84, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Goblin_King_ahh_potential_customer" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (84, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Goblin_King_Im_sorrry_the_only_language_I_speak_is_goldish" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (84, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Goblin_King_money_changes_hands" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (84, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Goblin_King_that_looks_golden" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (84, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Goblin_King_you_break_it_you_buy_it" );
                        break;
                }
                break;
            // Id 101 has five lines, cached under (101, 0) to (101, 4).
            case 101: //"Attacker_Tomb_Mummy"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (101, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tomb_Mummy_Ahhhhhh" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (101, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tomb_Mummy_i_smell_the_living" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (101, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tomb_Mummy_now_you_die" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (101, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tomb_Mummy_the_living_have_no_place" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (101, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Tomb_Mummy_Who_woke_me" );
                        break;
                }
                break;
            // Id 81 has four lines, cached under (81, 0) to (81, 3).
            case 81: //"Attacker_Wyrmscale"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (81, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wyrmscale_for_every_wound_you_make" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (81, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wyrmscale_i_am_the_storm_of_blades" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (81, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wyrmscale_the_four_of_you_against_me" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (81, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wyrmscale_the_legion_is_coming" );
                        break;
                }
                break;
            // Id 90 has five lines, cached under (90, 0) to (90, 4).
            case 90: //"Defender_Wendigo"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (90, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wendigo_Wendigo1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (90, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wendigo_Wendigo2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (90, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wendigo_Wendigo3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (90, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wendigo_Wendigo4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (90, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wendigo_Wendigo5" );
                        break;
                }
                break;
            // Id 185 has five lines, cached under (185, 0) to (185, 4).
            case 185: //"Attacker_Zombie"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (185, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Foxfire_Zombie_Back_into_the_fold" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (185, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Foxfire_Zombie_The_Dead_Beckons" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (185, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Foxfire_Zombie_The_harvest_begins" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (185, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Foxfire_Zombie_The_living_have_no_place_here" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (185, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Foxfire_Zombie_You_will_wither" );
                        break;
                }
                break;
            // Id 67 has four lines, cached under (67, 0) to (67, 3). Id 211 loads the same names
            // separately.
            case 67: //"Alliance_Amazon_Warrior"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (67, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Amazon_Warrior_Aegena_grant_me_strength" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (67, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Amazon_Warrior_No_man_can_match_the_might_of_the_aegena_daughters" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (67, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Amazon_Warrior_The_shield_of_aegena_protect_me" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (67, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Amazon_Warrior_What_you_can_do_i_can_do_better" );
                        break;
                }
                break;
            // Loads the same four asset names as case 67. Keep the two cases in step.
            case 211: //"Alliance_Amazon_Warrior"
                // Range(0, 4) yields 0 to 3, as in case 67.
                tUnitVariant = Random.Range( 0, 4 );

                // Checks (211, v) only, so a clip cached for id 67 is loaded again here on first
                // use.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (211, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Amazon_Warrior_Aegena_grant_me_strength" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (211, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Amazon_Warrior_No_man_can_match_the_might_of_the_aegena_daughters" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (211, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Amazon_Warrior_The_shield_of_aegena_protect_me" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (211, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Amazon_Warrior_What_you_can_do_i_can_do_better" );
                        break;
                }
                break;
            // Id 54 has four lines, cached under (54, 0) to (54, 3).
            case 54: //"Alliance_Baeron_the_Earthbreaker"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (54, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baeron_the_Earthbreaker_All_we_wish_is_peace" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (54, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baeron_the_Earthbreaker_Rhinomer_face_me_in_battle" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (54, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baeron_the_Earthbreaker_The_sons_of_taur_never_surrounder" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (54, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Baeron_the_Earthbreaker_You_will_feel_the_bite_of_my_axe" );
                        break;
                }
                break;
            // Id 47 has five lines, cached under (47, 0) to (47, 4).
            case 47: //"Alliance_Blood_Elf"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (47, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Elf_Death_to_the_lesser_races" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (47, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Elf_Natures_power_is_mine_to_use" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (47, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Elf_Nothing_can_save_you_now" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (47, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Elf_Now_you_shall_see_why" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (47, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Elf_You_fell_the_tip_of_my_spear" );
                        break;
                }
                break;
            // Id 69 has five lines, cached under (69, 0) to (69, 4).
            case 69: //"Alliance_Blood_Shaman"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (69, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Shaman_Ah_the_sound_of_a_beating_heart" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (69, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Shaman_I_can_hear_your_heart_beating" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (69, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Shaman_I_can_make_you_bleed" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (69, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Shaman_I_shall_fullfill_garons_prophecy" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (69, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Blood_Shaman_The_elder_blood_is_not_within_you" );
                        break;
                }
                break;
            // Id 41 has five lines, cached under (41, 0) to (41, 4).
            case 41: //"Alliance_Dark_Ranger"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (41, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dark_Ranger_I_only_need_one_shot" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (41, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dark_Ranger_My_aim_is_true" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (41, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dark_Ranger_Run_little_fox" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (41, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dark_Ranger_They_called_me_shadowwind" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (41, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dark_Ranger_You_stepped_on_the_wrong_leaf" );
                        break;
                }
                break;
            // Id 55 has five lines, cached under (55, 0) to (55, 4). Id 209 shares the names but
            // keeps its own keys.
            case 55: //"Alliance_Dire_Boar"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (55, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (55, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (55, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (55, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (55, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar5" );
                        break;
                }
                break;
            // Loads the same five asset names as case 55. Keep the two cases in step.
            case 209: //"Boar_Dire_Boar_Alliance"
                // Range(0, 5) yields 0 to 4, as in case 55.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (209, v). Entries that id 55 stored are never a hit for this id.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (209, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (209, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (209, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (209, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (209, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Dire_Boar_Dire_Boar5" );
                        break;
                }
                break;
            // Id 53 has five lines, cached under (53, 0) to (53, 4).
            case 53: //"Alliance_Disciple_of_Burarum"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (53, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Disciple_of_Burarum_Burarum_hides_in_the_gloom" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (53, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Disciple_of_Burarum_By_the_blades_of_bur" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (53, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Disciple_of_Burarum_I_have_ascended" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (53, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Disciple_of_Burarum_My_life_for_the_feral_mother" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (53, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Disciple_of_Burarum_Tooth_and_claw" );
                        break;
                }
                break;
            // Id 180 has five lines, cached under (180, 0) to (180, 4).
            case 180: //"Alliance_Elemental_Spirits"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (180, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elemental_Spirits_Elemental_Spirits1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (180, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elemental_Spirits_Elemental_Spirits2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (180, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elemental_Spirits_Elemental_Spirits3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (180, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elemental_Spirits_Elemental_Spirits4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (180, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elemental_Spirits_Elemental_Spirits5" );
                        break;
                }
                break;
            // Id 66 has five lines, cached under (66, 0) to (66, 4).
            case 66: //"Alliance_Emerald_Viper"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (66, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Emerald_Viper_Emerald_Viper1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (66, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Emerald_Viper_Emerald_Viper2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (66, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Emerald_Viper_Emerald_Viper3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (66, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Emerald_Viper_Emerald_Viper4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (66, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Emerald_Viper_Emerald_Viper5" );
                        break;
                }
                break;
            // Id 45 has five lines, cached under (45, 0) to (45, 4).
            case 45: //"Attacker_Fire_Elemental"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (45, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Fire_Elemental_Fire_Elemental1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (45, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Fire_Elemental_Fire_Elemental2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (45, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Fire_Elemental_Fire_Elemental3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (45, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Fire_Elemental_Fire_Elemental4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (45, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Fire_Elemental_Fire_Elemental5" );
                        break;
                }
                break;
            // Id 59 has four lines, cached under (59, 0) to (59, 3).
            case 59: //"Alliance_Gorgatzhul"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (59, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorgatzhul_DIE" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (59, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorgatzhul_Thank_looks_tasty" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (59, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorgatzhul_Urgh_Gorg_Eat_you" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (59, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorgatzhul_Urgh_I_dont_like_this" );
                        break;
                }
                break;
            // Id 65 has four lines, cached under (65, 0) to (65, 3).
            case 65: //"Alliance_Gryphon_Rider"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (65, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gryphon_Rider_Foul_wind_take_you" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (65, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gryphon_Rider_In_here_you_have_to_answer_to_the_skyfall" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (65, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gryphon_Rider_Run_little_mouse" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (65, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gryphon_Rider_You_will_not_live_to_see" );
                        break;
                }
                break;
            // Id 39 has four lines, cached under (39, 0) to (39, 3).
            case 39: //"Alliance_Huracan"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (39, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Huracan_Feel_the_earth_move" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (39, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Huracan_I_am_mountain_i_am_earth" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (39, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Huracan_I_will_turn_you_into_ash" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (39, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Huracan_You_walk_in_my_domain" );
                        break;
                }
                break;
            // Id 40 has six lines, cached under (40, 0) to (40, 5).
            case 40: //"Alliance_King_Chopa"
                // Range(0, 6) yields 0 to 5, matching the six inner cases.
                tUnitVariant = Random.Range( 0, 6 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (40, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "King_Chopa_you_dont_belong_here" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (40, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "King_Chopa_man_and_dinosaur_all_die_together" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (40, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "King_Chopa_I_accept_offers_of_damsel_in_distress" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (40, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "King_Chopa_im_the_king_here_you_no_cheat" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (40, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "King_Chopa_In_this_forest_the_lion_does_not_sleep_well" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (40, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "King_Chopa_welcome_to_jurassic_park" );
                        break;
                }
                break;
            // Id 44 has five lines, cached under (44, 0) to (44, 4).
            case 44: //"Alliance_Kraken"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (44, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kraken_Kraken1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (44, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kraken_Kraken2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (44, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kraken_Kraken3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (44, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kraken_Kraken4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (44, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Kraken_Kraken5" );
                        break;
                }
                break;
            // Id 57 has five lines, cached under (57, 0) to (57, 4).
            case 57: //"Alliance_Naturesmith"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (57, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Naturesmith_Even_the_strongest_of_oaks" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (57, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Naturesmith_If_nature_has_a_mother" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (57, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Naturesmith_nature_is_a_field_of_flowers" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (57, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Naturesmith_The_river_carries_the_breath_of_life" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (57, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Naturesmith_There_is_always_room_for_growth" );
                        break;
                }
                break;
            // Id 63 has five lines, cached under (63, 0) to (63, 4). Id 210 loads the same names
            // under its own keys.
            case 63: //"Alliance_Pegasus"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (63, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (63, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (63, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (63, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (63, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus5" );
                        break;
                }
                break;
            // Loads the same five asset names as case 63. Keep the two cases in step.
            case 210: //"Alliance_Pegasus"
                // Range(0, 5) yields 0 to 4, as in case 63.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (210, v) only. Id 63's cached entries give no hit here.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (210, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (210, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (210, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (210, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (210, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Pegasus_Pegasus5" );
                        break;
                }
                break;
            // Id 43 has five lines, cached under (43, 0) to (43, 4).
            case 43: //"Alliance_Princess_of_the_Forest"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (43, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Princess_of_the_Forest_Lunara_I_call_upon_thee" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (43, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Princess_of_the_Forest_Steady_silvermane" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (43, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Princess_of_the_Forest_The_stars_lead_my_way" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (43, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Princess_of_the_Forest_Were_all_leaves_in_a_tree" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (43, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Princess_of_the_Forest_Your_path_are_whispered_to_me" );
                        break;
                }
                break;
            // Id 245 has five lines, cached under (245, 0) to (245, 4).
            case 245: //"Attacker_Elven_Aristocrat"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (245, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elven_Aristocrat_a_true_lady_never_reveals_her_secrets" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (245, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elven_Aristocrat_a_true_noble_must_have_an_impeccable_stand" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (245, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elven_Aristocrat_dont_touch_me_commoner" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (245, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elven_Aristocrat_i_will_not_submit_your_pitiful_persuasion" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (245, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elven_Aristocrat_my_attention_is_only_given_to_those_who_are_worth_my_time" );
                        break;
                }
                break;
            // Id 224 is one of the two ids with eight lines, cached under (224, 0) to (224, 7).
            case 224: //"Attacker_Alanis_the_Elf_Caster"
                // Range(0, 8) yields 0 to 7, matching the eight inner cases.
                tUnitVariant = Random.Range( 0, 8 );

                // For example, a draw of 7 checks (224, 7) and, on a miss, loads the last name
                // below.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (224, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alanis_the_Elf_Caster_even_the_small_person_can_change_the_course_of_the_future" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (224, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alanis_the_Elf_Caster_faithless_is_he_who_says_farewell_when_the_road_darkens" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (224, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alanis_the_Elf_Caster_for_even_the_very_wise_cant_see_all_ends" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (224, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alanis_the_Elf_Caster_have_you_ever_heard_the_definition_of_insanity_we_call_him_karsus" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (224, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alanis_the_Elf_Caster_i_wish_i_could_visit_the_tower_of_thousand_wonders_again" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (224, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alanis_the_Elf_Caster_i_wont_let_a_stone_take_my_glory" );
                        break;
                    case 6:
                        // Variant 6; a clip loaded here is cached as (224, 6).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alanis_the_Elf_Caster_magic_is_our_life_our_essence" );
                        break;
                    case 7:
                        // Variant 7; a clip loaded here is cached as (224, 7).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Alanis_the_Elf_Caster_the_arcane_mysteries_are_beyond_your_grasp" );
                        break;
                }
                break;
            // Id 233 has seven lines, cached under (233, 0) to (233, 6).
            case 233: //"Attacker_Lady_Elana"
                // Range(0, 7) yields 0 to 6, matching the seven inner cases.
                tUnitVariant = Random.Range( 0, 7 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (233, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Elana_ah_did_you_say_something_must_be_unimportant" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (233, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Elana_bow_before_me" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (233, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Elana_if_you_think_im_giviing_you_a_weapon_you_are_mistaken" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (233, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Elana_royalty_is_not_given_it_is_taken_by_force" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (233, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Elana_you_like_death_then_let_me_give_it_to_you" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (233, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Elana_you_stand_before_a_lady_of_the_court" );
                        break;
                    case 6:
                        // Variant 6; a clip loaded here is cached as (233, 6).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lady_Elana_you_stand_watch_your_tongue_more_carefully" );
                        break;
                }
                break;
            // Id 257 has seven lines, cached under (257, 0) to (257, 6).
            case 257: //"Attacker_Gorga_Cheiftain_Marauder"
                // Range(0, 7) yields 0 to 6, matching the seven inner cases.
                tUnitVariant = Random.Range( 0, 7 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (257, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Cheiftain_fool_you_cannot_deceive_me" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (257, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Cheiftain_he_was_the_first_seed_of_chaos_among_us" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (257, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Cheiftain_in_gorgas_name_die" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (257, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Cheiftain_looks_like_meat_is_back_on_the_menu_boys" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (257, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Cheiftain_the_children_of_gorga_will_rule_this_world" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (257, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Cheiftain_trespass_with_care" );
                        break;
                    case 6:
                        // Variant 6; a clip loaded here is cached as (257, 6).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Cheiftain_what_you_bother_me_for" );
                        break;
                }
                break;
            // Id 262 has five lines, cached under (262, 0) to (262, 4).
            case 262: //"Attacker_Gorga_Fighter"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (262, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Fighter_feel_the_marks_of_my_claws" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (262, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Fighter_for_gorga" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (262, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Fighter_for_the_clan" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (262, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Fighter_i_will_shutter_you_in_half" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (262, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Gorga_Fighter_no_time_for_play" );
                        break;
                }
                break;
            // Id 188 has seven lines, cached under (188, 0) to (188, 6).
            case 188: //"Attacker_Warden_Valinor"
                // Range(0, 7) yields 0 to 6, matching the seven inner cases.
                tUnitVariant = Random.Range( 0, 7 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (188, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warden_Valinor_i_am_valinor_and_valinor_means_me" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (188, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warden_Valinor_i_dont_think_i_know_your_name" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (188, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warden_Valinor_i_have_grown_tired" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (188, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warden_Valinor_i_ward_for_those_who_cant" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (188, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warden_Valinor_leave_this_place_or_it_will_be_the_death_of_you" );
                        break;
                    case 5:
                        // Variant 5; a clip loaded here is cached as (188, 5).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warden_Valinor_the_light_knows_no_mercy_for_those_who_defy_it" );
                        break;
                    case 6:
                        // Variant 6; a clip loaded here is cached as (188, 6).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Warden_Valinor_you_would_not_know_who_i_am_stranger" );
                        break;
                }
                break;
            // Id 62 has five lines, cached under (62, 0) to (62, 4).
            case 62: //"Alliance_Prismatic_Wyrm"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (62, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Prismatic_Wyrm_I_am_over_here_silly" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (62, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Prismatic_Wyrm_I_dont_think_i_like_you" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (62, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Prismatic_Wyrm_oh_that_seems_like_a_lot_of_fun" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (62, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Prismatic_Wyrm_What_are_you" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (62, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Prismatic_Wyrm_would_you_like_to_play_a_game_with_me" );
                        break;
                }
                break;
            // Id 58 has five lines, cached under (58, 0) to (58, 4).
            case 58: //"Alliance_Rhinomer"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (58, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhinomer_I_challange_you_for_battle" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (58, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhinomer_In_this_mountain_rhinomer_is_king" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (58, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhinomer_My_clan_will_prevail" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (58, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhinomer_Now_we_fight" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (58, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Rhinomer_What_are_you_staring_at" );
                        break;
                }
                break;
            // Id 48 has five lines, cached under (48, 0) to (48, 4).
            case 48: //"Alliance_Sand_Raider"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (48, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sand_Raider_Sand_Raider1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (48, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sand_Raider_Sand_Raider2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (48, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sand_Raider_Sand_Raider3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (48, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sand_Raider_Sand_Raider4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (48, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sand_Raider_Sand_Raider5" );
                        break;
                }
                break;
            // Id 68 has five lines, cached under (68, 0) to (68, 4).
            case 68: //"Alliance_Sianit_Nightkeeper"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (68, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sianit_Nightkeeper_Hi_there" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (68, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sianit_Nightkeeper_How_can_you_even_servive_without_wings" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (68, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sianit_Nightkeeper_Im_too_fast_for_you" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (68, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sianit_Nightkeeper_Oh_that_looks_pretty" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (68, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Sianit_Nightkeeper_You_are_not_suppose_to_enter_this_woods" );
                        break;
                }
                break;
            // Id 56 has five lines, cached under (56, 0) to (56, 4).
            case 56: //"Alliance_Silvermane"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (56, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Silvermane_Silvermane1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (56, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Silvermane_Silvermane2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (56, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Silvermane_Silvermane3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (56, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Silvermane_Silvermane4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (56, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Silvermane_Silvermane5" );
                        break;
                }
                break;
            // Id 46 has five lines, cached under (46, 0) to (46, 4). Id 208 repeats the names with
            // its own keys.
            case 46: //"Alliance_Skin_Changer"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (46, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_A_red_moon_rises" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (46, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_Hmm_the_scent_of_prey_in_the_air" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (46, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_I_will_rend_you_alive" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (46, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_The_night_is_long_good_for_me" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (46, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_Time_to_hunt" );
                        break;
                }
                break;
            // Loads the same five asset names as case 46. Keep the two cases in step.
            case 208: //"Attacker_Skin_Changer"
                // Range(0, 5) yields 0 to 4, as in case 46.
                tUnitVariant = Random.Range( 0, 5 );

                // Checks (208, v). A clip stored at (46, v) under the same name does not match.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (208, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_A_red_moon_rises" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (208, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_Hmm_the_scent_of_prey_in_the_air" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (208, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_I_will_rend_you_alive" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (208, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_The_night_is_long_good_for_me" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (208, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Skin_Changer_Time_to_hunt" );
                        break;
                }
                break;
            // Id 52 has five lines, cached under (52, 0) to (52, 4).
            case 52: //"Healer_The_Druid"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (52, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Druid_Balance_must_be_kept_safe" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (52, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Druid_I_am_the_caretaker" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (52, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Druid_I_wouldnt_hit_that_tree_if_I_were_you" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (52, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Druid_Nature_will_recover" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (52, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Druid_The_elements_watch_over_us" );
                        break;
                }
                break;
            // Id 64 has four lines, cached under (64, 0) to (64, 3).
            case 64: //"Alliance_The_Elder_Bear"
                // Range(0, 4) yields 0 to 3, matching the four inner cases.
                tUnitVariant = Random.Range( 0, 4 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (64, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elder_Bear_I_have_awaken_from_my_slumber" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (64, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elder_Bear_Mhm_honey_i_love_honey" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (64, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elder_Bear_My_old_bones_are_restless" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (64, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Elder_Bear_You_will_fill_the_weight_of_my_claws" );
                        break;
                }
                break;
            // Id 60 has five lines, cached under (60, 0) to (60, 4).
            case 60: //"Alliance_The_Lone_Bear"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (60, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Lone_Bear_The_Lone_Bear1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (60, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Lone_Bear_The_Lone_Bear2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (60, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Lone_Bear_The_Lone_Bear3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (60, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Lone_Bear_The_Lone_Bear4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (60, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Lone_Bear_The_Lone_Bear5" );
                        break;
                }
                break;
            // Id 51 has five lines, cached under (51, 0) to (51, 4).
            case 51: //"Alliance_Thunder_Lord"
                // Range(0, 5) yields 0 to 4, matching the five inner cases.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (51, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Thunder_Lord_A_storm_is_brewing" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (51, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Thunder_Lord_Do_you_know_what_happens" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (51, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Thunder_Lord_I_am_the_thunder" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (51, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Thunder_Lord_My_bolts_do_strike_twice" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (51, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Thunder_Lord_The_rain_always_cleases" );
                        break;
                }
                break;
            // Id 50 has five lines, cached under (50, 0) to (50, 4).
            case 50: //"Alliance_Water_Elemental"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (50, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Water_Elemental_Water_Elemental1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (50, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Water_Elemental_Water_Elemental2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (50, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Water_Elemental_Water_Elemental3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (50, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Water_Elemental_Water_Elemental4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (50, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Water_Elemental_Water_Elemental5" );
                        break;
                }
                break;
            // Id 49 has five lines, cached under (49, 0) to (49, 4). It is the last multi-line
            // case; the single-clip ids follow.
            case 49: //"Alliance_Wisp"
                // Range(0, 5) yields 0 to 4. The asset names end in 1 to 5, one above the variant.
                tUnitVariant = Random.Range( 0, 5 );

                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // Variant 0; a clip loaded here is cached as (49, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wisp_Wisp1" );
                        break;
                    case 1:
                        // Variant 1; a clip loaded here is cached as (49, 1).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wisp_Wisp2" );
                        break;
                    case 2:
                        // Variant 2; a clip loaded here is cached as (49, 2).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wisp_Wisp3" );
                        break;
                    case 3:
                        // Variant 3; a clip loaded here is cached as (49, 3).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wisp_Wisp4" );
                        break;
                    case 4:
                        // Variant 4; a clip loaded here is cached as (49, 4).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Wisp_Wisp5" );
                        break;
                }
                break;
            // From here each id has one clip, so its cache holds one entry, (id, 0). Id 1 is the
            // first of these.
            case 1: //"1_Archmage_Leshar"
                // Range(0, 1) always returns 0, so this id has exactly one clip, cached under
                // variant 0. Adding lines means raising the bound and adding inner cases together.
                tUnitVariant = Random.Range( 0, 1 );

                // The draw is always 0, so every call after a successful first load finds (1, 0)
                // here and never reaches the bundle again.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 1. A non-null result is stored at (1, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Archmage_Leshar" );
                        break;
                }
                // On the first call this carries the newly loaded clip, or null, to the
                // store-or-warn step.
                break;
            // Id 2 has one clip, cached as (2, 0).
            case 2: //"2_General_Jandor"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (2, 0) on every call after the first successful load.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 2. A non-null result is stored at (2, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "General_Jandor" );
                        break;
                }
                break;
            // Id 3 has one clip, cached as (3, 0).
            case 3: //"3_The_Prophetess"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (3, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 3. A non-null result is stored at (3, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Prophetess" );
                        break;
                }
                break;
            // Id 4 has one clip, cached as (4, 0). Id 215 loads a different name under its own
            // key.
            case 4: //"4_Hyperion"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (4, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 4. A non-null result is stored at (4, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Hyperion" );
                        break;
                }
                break;
            // Loads a different asset name from case 4, so the two ids do not play the same clip.
            case 215: //"4_Lord_Hyperion"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Checks (215, 0), which is separate from (4, 0).
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 215. A non-null result is stored at (215, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lord_Hyperion" );
                        break;
                }
                break;
            // Id 36 has one clip, cached as (36, 0).
            case 36: //"Spirit_of_the_Forest"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (36, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 36. A non-null result is stored at (36, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Spirit_of_the_Forest" );
                        break;
                }
                break;
            // Id 226 has one clip, cached as (226, 0).
            case 226: //"Heart_of_the_Forest"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (226, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 226. A non-null result is stored at (226, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "AnnounceHeartOfTheForest" );
                        break;
                }
                break;
            // Id 35 has one clip, cached as (35, 0).
            case 35: //"Primordial_Watcher"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (35, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 35. A non-null result is stored at (35, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Primordial_Watcher" );
                        break;
                }
                break;
            // Id 37 has one clip, cached as (37, 0).
            case 37: //"The_Haunting_Lady"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (37, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 37. A non-null result is stored at (37, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Haunting_Lady" );
                        break;
                }
                break;
            // Id 38 has one clip, cached as (38, 0).
            case 38: //"The_Elder_Sisters"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (38, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 38. A non-null result is stored at (38, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Elder_Sisters" );
                        break;
                }
                break;
            // Id 72 has one clip, cached as (72, 0).
            case 72: //"The_Terror_Knight"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (72, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 72. A non-null result is stored at (72, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Terror_Knight" );
                        break;
                }
                break;
            // Id 73 has one clip, cached as (73, 0).
            case 73: //"The_Nephilim"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (73, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 73. A non-null result is stored at (73, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Nephilim" );
                        break;
                }
                break;
            // Id 221 has one clip, cached as (221, 0).
            case 221: //"Balor"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (221, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 221. A non-null result is stored at (221, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Balor" );
                        break;
                }
                break;
            // Id 71 has one clip, cached as (71, 0).
            case 71: //"The_Necromancer"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (71, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 71. A non-null result is stored at (71, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "The_Necromancer" );
                        break;
                }
                break;
            // Id 70 has one clip, cached as (70, 0).
            case 70: //"Lazarus_The_Archlich"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (70, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 70. A non-null result is stored at (70, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Lazarus_The_Archlich" );
                        break;
                }
                break;
            // Id 2263 has one clip, cached as (2263, 0).
            case 2263: //"Vyramar_TheKinginShadows"
                // Range(0, 1) always returns 0, so the single clip below is the only one and is
                // cached under variant 0. This is the highest id with a case here.
                tUnitVariant = Random.Range( 0, 1 );

                // Finds (2263, 0) once it has been stored.
                tRes = FindLoadedClipForIDAndRandom( id_, tUnitVariant );
                if ( tRes != null )
                    return tRes;

                switch ( tUnitVariant )
                {
                    case 0:
                        // The only load for id 2263. A non-null result is stored at (2263, 0).
                        tRes = RWUtils.RWLoadAsset<AudioClip>( tUnitAssetBundle, "Vyramar_TheKinginShadows" );
                        break;
                }
                // Ends the last case. Any id not listed above skips every case, keeps tRes null
                // and the starting variant 0, and reaches the warning below without touching the
                // cache.
                break;
        }


        // Only a cache miss reaches this point, because every cache hit returns from inside its
        // case. A null result here means the id has no case, or the drawn variant had no inner
        // case, or the load returned nothing.
        if ( tRes == null )
        {
            // Nothing is cached on this path, so the next call with the same id and variant tries
            // the load again and logs again.
            RWDebug.LogWarning( "SoundsStorageManager.GetUnitPlaceOnBattleFieldSound: no sound found for id " + id_ + "!" );
        }
        else
        {
            // The inner dictionary is created the first time any clip of this id is stored. Every
            // later variant of the id goes into that same inner dictionary.
            if ( !_loadedUnitsClips.ContainsKey( id_ ) )
                _loadedUnitsClips[id_] = new Dictionary<int, AudioClip>();

            // The cache is keyed by id first and variant second. The indexer overwrites an
            // existing entry, so storing the same pair twice is harmless. Ids that share asset
            // names still get separate entries, so each of them loads its clips on its own first
            // use.
            _loadedUnitsClips[id_][tUnitVariant] = tRes;
        }

        // Returns either the cached clip, the newly loaded and now cached clip, or null after the
        // warning.
        return tRes;
    }
}
