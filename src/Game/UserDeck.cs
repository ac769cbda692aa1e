/*
 * Keeps a player's deck zone and the deck pack mesh on the board in step. Every add or remove goes
 * through the base zone and then refreshes the player's deck socket mesh, if a socket exists.
 * DrawCardWithID moves the first card with a given ID into that player's hand.
 */
using FullInspector;
using RW.MessagingStructs;
using System;
using RW.Extentions;
using UnityEngine;

namespace Game
{
	public class UserDeck : DynamicDropZone, IUserDeck
	{
		public Boolean DrawCardWithID(Int32 id_)
		{
			GameCard gameCard = DropZoneFunctions.GetFirstCardWithID(this, id_) as GameCard;
			// When no card has that ID, nothing moves and the method returns false.
			if (gameCard == null)
			{
				RWDebug.Log("Debugging: There is no card with this ID in the deck");
				return false;
			}
			GameActions.SetDropZone(null, gameCard, OwnerTools.GetHand(Player).ID, false, true, false, true, true, true);
			return true;
		}

		public override void RemoveCard(IGameCard card_, Boolean bUpdateGrid_)
		{
			base.RemoveCard(card_, bUpdateGrid_);
			GameBoardDeckSocket gameBoardDeckSocket = GameBoardDeckSocket.Get(Player);
			if (gameBoardDeckSocket.IsValid("28"))
			{
				gameBoardDeckSocket.RefreshPackMesh();
			}
		}

		public override void AddCard(IGameCard card_, Boolean bSmooth_ = true, Boolean bIncludeZ_ = true, Boolean bUpdateGrid_ = true)
		{
			base.AddCard(card_, bSmooth_, bIncludeZ_, bUpdateGrid_);
			GameBoardDeckSocket gameBoardDeckSocket = GameBoardDeckSocket.Get(Player);
			if (gameBoardDeckSocket.IsValid("32"))
			{
				gameBoardDeckSocket.RefreshPackMesh();
			}
		}
	}
}
