/*
 * Maps a hero id, emote type and line index to a voice clip in the hero-emote audio bundle through
 * a hard-coded nested switch, with a cache in front of it. A request checks the cache first, then
 * fetches the bundle, then loads the one asset name the switch picks. Any clip found is stored
 * under exactly the id, type and index that were asked for. The asset names are written out in
 * full and follow no single pattern, so adding a hero or a line means adding a case with the
 * bundle's exact name.
 */
using System.Collections.Generic;
using UnityEngine;
using ZalteNia;
using ZalteNia.UserControllers.UserAvatars;

public static partial class SoundsStorageManager
{
	/// <summary>
	/// Returns the voice clip for a hero id, emote type and line index. The cache is checked first,
	/// then the hero-emote audio bundle. Returns null if the bundle is unavailable or the
	/// combination has no entry. Only non-null clips are cached, under the exact id, type and index
	/// passed in.
	/// </summary>
	public static AudioClip GetHeroEmoteSound( int id_, HeroEmoteType type_, int index_ )
	{
		// Stays null unless one of the cases below loads an asset. Both the warning and the cache
		// decision at the end depend on that.
		AudioClip clip = null;

		// Try from the local cache first
		clip = FindLoadedHeroEmoteClipForID(id_,type_,index_);

		// A cache hit returns before the bundle is touched, so repeated emotes cost one dictionary
		// lookup.
		if ( clip != null )
		{
			// A cache hit also skips the warning and the cache write at the end, so one call
			// performs at most one bundle load.
			return clip;
		}


		// Fetched only on a cache miss, after the cache check above.
		var soundBundle = RWAssetBundlesManager.GetAssetBundle( RWAssetBundle.Type.AudioHeroesEmotes );

		// When the bundle is missing, the method returns null before the switch. The "no sound
		// found" warning below is skipped and nothing is cached, so a later call retries the
		// bundle.
		if ( RWUtils.IsNull(soundBundle,"1") ) return null;

		// Only the ids listed here have lines. Any other id leaves clip null and ends in the
		// warning below. Case order does not matter because each case ends in its own break.
		switch( id_ )
		{
			// Emote types without a case here leave clip null. Each inner case breaks out to this
			// hero's closing break, never into the next type.
			case 1: switch( type_ )
				{
					// The labels are HeroEmoteType members. A type value that no label matches,
					// such as an integer cast to the enum, behaves like a missing type and ends in
					// the warning.
					case HeroEmoteType.Announcing:
						// An index with no case falls out of this switch with clip unchanged,
						// still null.
						switch( index_ )
						{
							// Every hero except 2263 has exactly two Announcing lines, at indices
							// 0 and 1. All their other types have only index 0, so passing 1 for
							// any other type returns null.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_Announcing_this_is_a_game_you_will_not_win" ); break;
							// Index 1 is the second announcement. Each index gets its own cache
							// slot, so requests for 0 and 1 load and store two separate clips.
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_Announcing_i_am_going_to_enjoy_this_game_immensely" ); break;
						}
					// Each type label needs its own break even though the inner index switch
					// already breaks, because those inner breaks only leave the index switch.
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							// Indices are used exactly as given, counting from 0. A caller
							// counting from 1 would get nothing here, since Forfeit has no index
							// 1.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_Forfeit_you_have_won_this_duel_well_played" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_HurryUp_i_have_better_things_to_do_than_watch_you_waste_my_time" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_GoodBye_goodbye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							// "Oops_opps" is the asset name as looked up. It must match the name
							// in the bundle character for character.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_Oops_opps" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_Greetings_do_you_know_who_you_are_facing" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							// The asset name says GoodMove although the case is NiceMove. Asset
							// names do not follow the enum names, so they cannot be built from id
							// and type. Each one must match the name stored in the bundle exactly
							// as written.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_GoodMove_good_move" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							// The number at the end of each laughter name picks one recording and
							// differs between heroes ("laughter_2", "laughter2", "laughter5",
							// "laughter1"). Each string must be copied exactly when a block is
							// reused for another id.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_LOL_laughter_2" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_GoodGame_good_game" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_Thanks_thanks" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_YoureGood_you_play_well" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Archmage_Leshar_ImSorry_i_apologise" ); break;
						}
					break;
				}
				// Ends hero 1. Without it C# would reject the switch, since a case may not fall
				// through into the next id.
				break;

			// Every name in this block starts with the same hero prefix. Because each name is
			// loaded on its own, a wrong character in one string breaks only that id, type and
			// index, and the warning below then shows the id and index.
			case 2: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_Announcing_i_am_general_jandor_who_are_you" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_Announcing_this_is_a_battle_you_will_not_win" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_Forfeit_you_may_have_won_the_battle_but_i_will_win_the_war" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_HurryUp_your_time_is_running_out_pretender" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_GoodBye_good_bye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_Oops_oops" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_Greetings_prepare_to_be_defeated" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_NiceMove_nice_move" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_LOL_laughter2" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_GoodGame_good_match" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_Thanks_thank_you" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_YoureGood_oh_youre_good" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "General_Jandor_ImSorry_i_apologise" ); break;
						}
					break;
				}
				break;

			// Same layout as the heroes above: thirteen entries, two Announcing indices and index
			// 0 for each of the other eleven types.
			case 3: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_Announcing_when_you_play_the_dice_anything_could_happen" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_Announcing_it_is_destiny_that_we_meet_in_here" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_Forfeit_the_fortunes_decieved_me" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_HurryUp_the_sands_are_running_out_on_you" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_GoodBye_goodbye_stranger" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_Oops_i_did_not_mean_to_do_this" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_Greetings_hi_there" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_NiceMove_nice_move" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_LOL_laughter5" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_GoodGame_a_good_game" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_Thanks_i_thank_you" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_YoureGood_destiny_is_on_your_side" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Prophetess_ImSorry_im_sorry" ); break;
						}
					break;
				}
				break;

			// These thirteen names are also listed, unchanged, under id 215. A clip loaded for one
			// id does not fill the cache slot of the other.
			case 4: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Announcing_in_here_you_are_under_my_laws" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Announcing_i_hope_you_are_ready_for_my_court" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Forfeit_i_know_when_im_defeated_well_done" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_HurryUp_you_are_only_delaying_your_own_defeat" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_GoodBye_good_bye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Oops_i_think_i_had_a_mistake_there" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Greetings_greeting_and_well_met" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_NiceMove_nice_move" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_GoodGame_good_game_well_played" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Thanks_thank_you" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_YoureGood_oh_you_are_very_good" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_ImSorry_i_apologize" ); break;
						}
					break;
				}
				break;

			// Id 215 loads exactly the asset names listed under 4. The cache is keyed by the id
			// passed in, so a clip already loaded for 4 is not found for 215 and is loaded again
			// under 215's own key. Any change to 4's lines must be repeated here, or the two ids
			// will speak different lines.
			case 215: switch( type_ ) // Alias for the same sounds as 4
				{
					// The type labels here come in the same order as under id 4, so the two blocks
					// can be compared label by label.
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Announcing_in_here_you_are_under_my_laws" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Announcing_i_hope_you_are_ready_for_my_court" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Forfeit_i_know_when_im_defeated_well_done" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_HurryUp_you_are_only_delaying_your_own_defeat" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_GoodBye_good_bye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Oops_i_think_i_had_a_mistake_there" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Greetings_greeting_and_well_met" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_NiceMove_nice_move" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_GoodGame_good_game_well_played" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_Thanks_thank_you" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_YoureGood_oh_you_are_very_good" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lord_Hyperion_ImSorry_i_apologize" ); break;
						}
					break;
				}
				break;

			// Another full hero block with thirteen entries. It is the source that id 221 copies.
			case 73: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Announcing_welcome_to_your_final_moments" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Announcing_you_will_learn_what_true_power_is" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Forfeit_you_have_won_for_now" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_HurryUp_you_think_wasting_time_will_work_you_are_a_fool" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							// This hero's farewell asset is named with a "Goodbye" segment, as are
							// those of ids 71 and 35, while most other heroes use "GoodBye". The
							// label stays HeroEmoteType.GoodBye in every case.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Goodbye_be_off_from_my_sight_bye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Oops_i_did_not_intend_to_do_that" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Greetings_this_is_a_battle_you_will_not_win" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_NiceMove_impressive_for_a_mortar" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_GoodGame_a_game_for_this_ages" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Thanks_i_should_thank_you_for_this" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_YoureGood_you_think_like_a_doppelganger" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_ImSorry_even_a_god_could_decide_wrongly" ); break;
						}
					break;
				}
				break;

			// Id 221 mirrors 73 name for name and has its own cache entries. Edit both blocks
			// together so the two ids stay in step.
			case 221: switch( type_ ) // Alias for the same sounds as 73
				{
					// The labels and names follow id 73 in the same order. A name edited in only
					// one of the two blocks leaves the ids playing different lines, or one of them
					// finding nothing.
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Announcing_welcome_to_your_final_moments" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Announcing_you_will_learn_what_true_power_is" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Forfeit_you_have_won_for_now" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_HurryUp_you_think_wasting_time_will_work_you_are_a_fool" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Goodbye_be_off_from_my_sight_bye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Oops_i_did_not_intend_to_do_that" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Greetings_this_is_a_battle_you_will_not_win" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_NiceMove_impressive_for_a_mortar" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_GoodGame_a_game_for_this_ages" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_Thanks_i_should_thank_you_for_this" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_YoureGood_you_think_like_a_doppelganger" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Nephilim_ImSorry_even_a_god_could_decide_wrongly" ); break;
						}
					break;
				}
				break;

			// A full hero block; as elsewhere, only the Announcing case has index 1.
			case 72: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_Announcing_i_will_teach_you_what_true_terror_means" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_Announcing_the_shadow_legion_obeys_my_command" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_Forfeit_i_have_faced_defeat" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_HurryUp_your_tactics_as_your_delays_are_meaningless" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_GoodBye_we_will_meet_again" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_Oops_ah_i_did_not_mean_to_do_that" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_Greetings_i_am_the_terror_knight" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_NiceMove_i_am_impressed" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_GoodGame_this_is_a_worthy_battle" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_Thanks_i_thank_you_for_this" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_YoureGood_finally_a_worthy_effort" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Terror_Knight_ImSorry_i_am_sorry" ); break;
						}
					break;
				}
				break;

			// A full hero block. Its farewell entry uses a different segment from the enum member,
			// noted at that case.
			case 70: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_Announcing_ah_it_seems_i_have_a_visitor_to_entertain" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_Announcing_you_stand_before_the_lord_of_the_dead" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_Forfeit_defeat_it_seems_is_my_reward_for_you" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_HurryUp_your_mind_is_moving_slow_it_seems" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							// The asset name uses "Googbye". It is looked up exactly as written,
							// so it must match the name in the bundle.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_Googbye_into_the_void_i_return" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_Oops_oh_did_i_do_that" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_Greetings_allow_me_and_my_friends_to_greet_you" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_NiceMove_ah_i_wish_my_minions_could_do_that_move" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_GoodGame_i_have_not_seen_such_a_good_game_in_a_long_time" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_Thanks_i_thank_you" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_YoureGood_very_good_visitor" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Lazarus_the_Archlich_ImSorry_i_should_be_sorry_for_this_but_im_not" ); break;
						}
					break;
				}
				break;

			// A full hero block with thirteen entries.
			case 71: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_Announcing_you_face_the_black_hand_himself" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_Announcing_ive_been_looking_forward_to_this" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_Forfeit_my_defeat_means_nothing" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_HurryUp_i_promise_to_be_gentle_if_you_make_your_move_now" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							// Both the "Goodbye" segment and the capitalised "Good_bye" that
							// follows it are part of the asset name as looked up.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_Goodbye_Good_bye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_Oops_oops" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_Greetings_prepare_to_meet_your_doom" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_NiceMove_i_am_impressed" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_GoodGame_i_could_play_this_game_forever" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_Thanks_thank_you" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_YoureGood_you_are_more_powerful_than_i_thought" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Necromancer_ImSorry_i_am_still_human_you_know" ); break;
						}
					break;
				}
				break;

			// A full hero block with thirteen entries.
			case 38: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_Announcing_look_sisters_we_have_a_visitor" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_Announcing_oh_we_are_going_to_have_alot_of_fun" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_Forfeit_you_have_won_this_time" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_HurryUp_i_have_little_patience_stranger" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_GoodBye_good_bye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_Oops_weve_made_a_mistake_sisters" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_Greetings_happy_to_meet_you" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_NiceMove_wow_nice_move" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_GoodGame_we_enjoyed_this_game" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_Thanks_oh_thank_you" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_YoureGood_i_like_your_tactics" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Elder_Sisters_ImSorry_lauriel_is_sorry_no_im_not" ); break;
						}
					break;
				}
				break;

			// A full hero block with thirteen entries.
			case 37: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_Announcing_you_are_not_ready_for_me" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_Announcing_many_fallen_before_my_sight" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_Forfeit_until_we_meet_again_mortal" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_HurryUp_i_think_you_have_been_staring_me_at_me_for_too_long_love" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_GoodBye_this_is_over_good_bye" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_Oops_that_move_should_not_have_happend" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_Greetings_im_going_to_enjoy_this_game" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_NiceMove_your_move_speak_of_intelligence" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_GoodGame_a_game_well_played_mortal" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_Thanks_i_should_thank_you_for_this" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_YoureGood_you_are_capable_im_suprised" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "The_Haunting_Lady_ImSorry_hm_that_was_an_accident" ); break;
						}
					break;
				}
				break;

			// A full hero block. Both its farewell and its apology entries use asset segments that
			// differ from their enum members.
			case 35: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_Announcing_nature_watches_over_us" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_Announcing_you_are_in_the_presence_of_the_watcher" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_Forfeit_even_the_leaves_must_fall_eventually" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_HurryUp_while_you_think_seasons_pass_by" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							// This farewell name uses the "Goodbye" segment, like ids 73 and 71.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_Goodbye_i_return_to_the_folds_of_nature" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_Oops_i_think_i_had_a_mistake_here" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_Greetings_i_greet_you" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_NiceMove_you_have_an_owl_sight_for_good_moves" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_GoodGame_i_thank_you_for_a_lovely_game" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_Thanks_you_have_my_thanks" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_YoureGood_you_have_quite_a_talent" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							// The ImSorry case loads an asset whose name uses "Sorry". The string
							// must stay as it is stored in the bundle.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Primordial_Watcher_Sorry_i_am_sorry" ); break;
						}
					break;
				}
				break;

			// A full hero block with thirteen entries. It is the source that id 226 copies.
			case 36: switch( type_ )
				{
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Announcing_the_time_for_us_to_rise_has_come" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Announcing_nature_is_within_us" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Forfeit_this_is_enough_for_me_well_done" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_HurryUp_i_have_grown_new_roots_while_you_think" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_GoodBye_farewell_young_soul" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Oops_a_mistake_of_an_old_soul" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Greetings_we_welcome_you" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_NiceMove_what_sorcery_is_this" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_GoodGame_a_worthy_game" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Thanks_you_earned_my_gratitude" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_YoureGood_a_well_thought_move" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_ImSorry_im_so_sorry" ); break;
						}
					break;
				}
				break;

			// Id 226 mirrors 36 name for name and has its own cache entries. Edit both blocks
			// together so the two ids stay in step.
			case 226: switch( type_ ) // Alias for the same sounds as 36
				{
					// The labels and names follow id 36 in the same order, so the two blocks can
					// be compared line by line.
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Announcing_the_time_for_us_to_rise_has_come" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Announcing_nature_is_within_us" ); break;
						}
					break;

					case HeroEmoteType.Forfeit:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Forfeit_this_is_enough_for_me_well_done" ); break;
						}
					break;

					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_HurryUp_i_have_grown_new_roots_while_you_think" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_GoodBye_farewell_young_soul" ); break;
						}
					break;

					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Oops_a_mistake_of_an_old_soul" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Greetings_we_welcome_you" ); break;
						}
					break;

					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_NiceMove_what_sorcery_is_this" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_LOL_laughter1" ); break;
						}
					break;

					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_GoodGame_a_worthy_game" ); break;
						}
					break;

					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_Thanks_you_earned_my_gratitude" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_YoureGood_a_well_thought_move" ); break;
						}
					break;

					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Spirit_of_the_Forest_ImSorry_im_so_sorry" ); break;
						}
					break;
				}
				break;
			
			// This hero has five lines, indices 0 to 4, for every type except Forfeit. Other
			// heroes have only index 0, plus index 1 for Announcing.
			case 2263: switch( type_ )
				{
					// Unlike every other id, this hero has indices 0 to 4 under eleven types, 55
					// entries in all, with Forfeit left empty.
					case HeroEmoteType.Announcing:
						switch( index_ )
						{
							// Index 0 to 4 picks one of five announcements. Index 5 or a negative
							// index matches no case and returns null with a warning.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Announcing_I_have_returned_to_this_season" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Announcing_I_passed_alpha_and_beta_releases" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Announcing_Prepare_to_face_the_most" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Announcing_The_league_is_not_prepared" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Announcing_While_i_was_away_you" ); break;
						}
					break;

					// This hero has no Forfeit line, so a Forfeit request for 2263 always leaves
					// clip null and logs the warning below. Because null is never cached, the
					// bundle lookup and the warning repeat on every later Forfeit request for this
					// id.
					case HeroEmoteType.Forfeit:break;

					// Five HurryUp lines, selected by index 0 to 4.
					case HeroEmoteType.HurryUp:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_HurryUp_Did_you_know_the_average" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_HurryUp_I_have_all_the_time_in_the_world" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_HurryUp_I_have_like_ten_more_ranks" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_HurryUp_Im_sorry_have_i_broken" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_HurryUp_You_know_i_can_end" ); break;
						}
					break;

					case HeroEmoteType.GoodBye:
						switch( index_ )
						{
							// Five farewells at indices 0 to 4. This hero's asset names use
							// "Goodbye" although the enum member is GoodBye.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Goodbye_Ah_hope_we_Will_not_face_each_other" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Goodbye_And_good_riddance" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Goodbye_Leaving_so_soon_good" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Goodbye_No_one_missed_you_anyway" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Goodbye_Why_do_you_think_i_care" ); break;
						}
					break;

					// Five Oops lines at indices 0 to 4, each with its own asset name.
					case HeroEmoteType.Oops:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Oops_A_misplay_not_in_my" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Oops_A_mistake_it_was_not_i" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Oops_Did_i_do_that" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Oops_Even_geniuses_can_be_wrong_sometimes" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Oops_Id_like_to_say_opps" ); break;
						}
					break;

					case HeroEmoteType.Greetings:
						switch( index_ )
						{
							// Five greetings at indices 0 to 4. As everywhere in this method, a
							// greeting outside 0 to 4 is not found and not cached.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Greetings_Bow_before_the_king_in_shadows" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Greetings_Foolish_Player" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Greetings_I_have_waited_two_hundred_years" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Greetings_Oh_Hello_There_I_mean" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Greetings_You_think_you_can_win_this_game" ); break;
						}
					break;

					// Five NiceMove lines, selected by index 0 to 4.
					case HeroEmoteType.NiceMove:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_NiceMove_Agreed_it_Was_A_fine_move" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_NiceMove_I_know_right" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_NiceMove_I_only_compliment_myself" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_NiceMove_Ofcourse_it_is_a_nice_move" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_NiceMove_Well_i_didnt_get" ); break;
						}
					break;

					case HeroEmoteType.LOL:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_LOL_Laughter1" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_LOL_Laughter2" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_LOL_Laughter3" ); break;
							// Indices 3 and 4 reuse the assets of indices 0 and 1, so five indices
							// give only three distinct laughs. Index 3 still gets its own cache
							// slot, [2263][LOL][3], which holds the clip loaded from "Laughter1".
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_LOL_Laughter1" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_LOL_Laughter2" ); break;
						}
					break;

					// Five GoodGame lines at indices 0 to 4, all distinct assets.
					case HeroEmoteType.GoodGame:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_GoodGame_Agreed_it_is_good" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_GoodGame_I_had_better" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_GoodGame_It_be_better_if_you_click" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_GoodGame_Wait_no_cant_think_of_a_witty_remark_right_now" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_GoodGame_Wait_until_you_reach_archon" ); break;
						}
					break;

					// Five Thanks lines, selected by index 0 to 4.
					case HeroEmoteType.Thanks:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Thanks_For_what" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Thanks_Was_that_a_hint_of_mockery" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Thanks_What_is_it_with_you_players" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Thanks_You_will_find_that_i_am_kind" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_Thanks_Your_welcome" ); break;
						}
					break;

					case HeroEmoteType.YoureGood:
						switch( index_ )
						{
							// The YoureGood case loads assets named with "YourGood". These strings
							// must stay as they are stored in the bundle.
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_YourGood_Dont_feel_bad_im_better_then_anyone_else" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_YourGood_Good_doesnt_begin_to_describe" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_YourGood_I_know_i_am_thats_why" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_YourGood_Not_just_good_the_best" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_YourGood_Only_good_i_am_Extordinary" ); break;
						}
					break;

					// Five ImSorry lines at indices 0 to 4. With the three laughs reused across
					// five indices, this hero has 53 distinct asset names behind its 55 entries.
					case HeroEmoteType.ImSorry:
						switch( index_ )
						{
							case 0: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_ImSorry_I_can_see_your_lying" ); break;
							case 1: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_ImSorry_I_know_what_your_up_to" ); break;
							case 2: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_ImSorry_Im_not" ); break;
							case 3: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_ImSorry_You_know_two_can_play_this_game" ); break;
							case 4: clip = RWUtils.RWLoadAsset<AudioClip>( soundBundle, "Vyramar_King_in_Shadows_ImSorry_Your_apology_is_not_accepted" ); break;

						}
					// Closes the last type label for this hero; the outer break that follows ends
					// the id.
					break;

				}
				// Ends the last id. Every path through the switch reaches the check below with
				// clip either loaded or still null.
				break;
		}

		// A null clip means the bundle had no asset under that name, or no case matched the id,
		// type or index. Nothing is cached in that case, so the same request goes back to the
		// bundle and logs again each time. The message names the id and index but not the emote
		// type.
		if ( clip == null )
		{
			// The message does not name the emote type, so a miss for one type and index cannot be
			// told apart in the log from a miss for another type at the same index.
			RWDebug.LogWarning( "SoundsStorageManager.GetHeroEmoteSound: no sound found for id " + id_ + " and index: " + index_ + "!" );
		}
		else
		{
			// The cache is nested id, then type, then index. The two inner dictionaries are
			// created the first time a clip is stored for a new id or type.
			if ( ! _loadedHeroEmotesClips.ContainsKey(id_) )
			{
				// The first clip stored for an id creates that id's type map; the next check then
				// creates the index map for the type.
				_loadedHeroEmotesClips[id_] = new Dictionary<HeroEmoteType, Dictionary<int, AudioClip>>();
			}
			if ( ! _loadedHeroEmotesClips[id_].ContainsKey(type_) )
			{
				_loadedHeroEmotesClips[id_][type_] = new Dictionary<int, AudioClip>();
			}

			// Reached only after a cache miss, so this adds a new entry rather than replacing a
			// cached one.
			_loadedHeroEmotesClips[id_][type_][index_] = clip;
		
		}

		// Null on any miss. Callers must handle a missing clip.
		return clip;
	}
}
