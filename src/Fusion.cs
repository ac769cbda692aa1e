/*
 * Describes a fusion by the rarities it consumes and the rarity it yields. It also finds the
 * profile fusion whose required rarities match a given list in any order, by sorting both lists in
 * place and comparing them element by element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class Fusion {
    private int fusionCardRarityRecieved;
    private List<int> fusionRaritiesNeeded;

    public Fusion(List<int> fusionRaritiesNeeded, int fusionCardRarityRecieved) {
        this.fusionRaritiesNeeded = fusionRaritiesNeeded;
        this.fusionCardRarityRecieved = fusionCardRarityRecieved;

    }

    public static Fusion getFittingFusion(List<int> fusionRaritiesNeeded) 
    {
        // Sorts the caller's list in place; for example [3,1,1] becomes [1,1,3] and then matches a
        // stored [1,3,1].
        fusionRaritiesNeeded.Sort();

        foreach (Fusion fusion in UserProfile.CurrentData.Fusions) {

            fusion.FusionRaritiesNeeded.Sort();
            if (ArraysEqual(fusion.FusionRaritiesNeeded, fusionRaritiesNeeded))
                return fusion;
        }

        return null;
    }

	public int FusionCardRarityRecieved {
		get => fusionCardRarityRecieved;
		set => fusionCardRarityRecieved = value;
	}

	public List<int> FusionRaritiesNeeded {
		get => fusionRaritiesNeeded;
		set => fusionRaritiesNeeded = value;
	}

	/// <summary>
	/// Returns true for the same reference, or for equal length with pairwise equal items; a null
	/// list matches only another null.
	/// </summary>
	private static bool ArraysEqual<T>(List<T> a1, List<T> a2) {
        if (ReferenceEquals(a1, a2))
	        return true;

        if (a1 == null || a2 == null)
	        return false;

        if (a1.Count != a2.Count)
	        return false;

        var comparer = EqualityComparer<T>.Default;
        for (var i = 0; i < a1.Count; i++) {
	        if (!comparer.Equals(a1[i], a2[i]))
		        return false;
        }

        return true;
    }

}
