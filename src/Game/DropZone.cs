/*
 * Serves as the scene-side container for a player's cards, pairing a card list with a UIGrid that
 * lays the cards out. Awake assigns an ID and Start registers the zone in the game manager's
 * AllDropZonesInGame dictionary, so GetByID finds a zone only after its Start has run. AddCard and
 * RemoveCard keep the list free of duplicates, logging an error and returning on misuse. They
 * reposition the grid only for scene cards (IsMB).
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Game
{
    public class DropZone : UserSceneObject, IDropZone // Start of DropZone
    {
        /// <summary>
        /// Initial value of both _id and _maxCardsLimit.
        /// </summary>
        const int NO_ID = -1;

#pragma warning disable 649
        [SerializeField]
        private UIGrid _grid;
        [SerializeField]
        private Transform _gridTransform;
#pragma warning restore 649

        private List<IGameCard> _cards = new List<IGameCard>();
        /// <summary>
        /// Protected so subclasses such as BattleFieldSection can set their own limit in Awake;
        /// stays -1 until then.
        /// </summary>
        protected int _maxCardsLimit = NO_ID;
        private int _id = NO_ID;

        public List<IGameCard> Cards
        {
            get { return _cards; }
            set { _cards = value; }
        }
        public int MaxCardsLimit
        {
            get { return _maxCardsLimit; }
            set { _maxCardsLimit = value; }
        }
        public virtual Transform GridTransform { get { return _gridTransform; } }
        public UIGrid Grid { get { return _grid; } }
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        protected override void Awake()
        {
            base.Awake();
            // The ID is assigned in Awake so it already exists when Start registers the zone under
            // it.
            this.AssignIDs();
        }

        protected virtual void Start()
        {
            // Registration waits for Start, so lookups by ID made during other objects' Awake
            // won't find this zone.
            GameManager.GetInterfaceInstance().AllDropZonesInGame[ID] = this;
        }

        public virtual void UpdateGrid(bool bSmooth_ = true, bool bIncludeZ_ = true)
        {
            // Graveyard, deck and active hero grids skip RWUtils.Center and are repositioned
            // directly.
            if(!this.GetIsGraveyard() && !this.GetIsDeck() && !this.GetIsActiveHero())
            {
                RWUtils.Center(Grid, bSmooth_, bIncludeZ_, bSmooth_);
            }
            else
            {
                // Smooth animation is allowed only when there is no game manager instance or the
                // game has begun; e.g. bSmooth_ true before the game begins gives false.
                Grid.animateSmoothly = (GameManager.GetInterfaceInstance() == null) || GameManager.GetInterfaceInstance().BGameHasBegan ? bSmooth_ : false;
                Grid.BIncludeZ = bIncludeZ_;
                // Without smoothing the grid is repositioned at once, and repositionNow still asks
                // the grid for another pass.
                if(!bSmooth_) { Grid.Reposition(); }
                Grid.repositionNow = true;
            }
        }

        public virtual void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true)
        {
            // Duplicates are rejected with an error log, so a card appears at most once in a zone.
            if(_cards.Contains(card_))  
            {
                RWDebug.LogError("DropZone.AddCard: card_ Name " + card_.Name + " UniqueID " + card_.GetUniqueID() + " is already exist in this DropZone! Type: " + GetType() + " Owner: " + Player);
                return; 
            }
            _cards.Add(card_);

            // Simulation cards (not IsMB) only change the list; no grid work is done.
            if(card_.IsMB())
            {
                if(bUpdateGrid_)
                {
                    UpdateGrid(bSmooth_, bIncludeZ_);
                }
            }
        }

        public virtual void RemoveCard(IGameCard card_, bool bUpdateGrid_)
        {
            if(!_cards.Contains(card_))  
            {
                RWDebug.LogError("DropZone.RemoveCard: card_  Name " + card_.Name + " UniqueID " + card_.GetUniqueID() + " dosen't exist in this DropZone! Type: " + GetType() + " Owner: " + Player);
                return; 
            }
            _cards.Remove(card_);


            // Scene cards are told they left this zone before the grid update; this update uses
            // smooth movement and Z, with no caller choice as in AddCard.
            if(card_.IsMB())
            {
                (card_ as GameCard).OnRemovedFromDropZone(this);

                if(bUpdateGrid_)
                {
                    UpdateGrid(true, true);
                }
            }
        }

        public static IDropZone GetByID(int id_)
        {
            // Unknown IDs, including NO_ID for a zone that was never registered, log an error and
            // yield null.
            if(!GameManager.GetInterfaceInstance().AllDropZonesInGame.ContainsKey(id_))
            {
                RWDebug.LogError("DropZone.GetByID: " + id_ + " is not in the dictionary!");
                return null;
            }
            return GameManager.GetInterfaceInstance().AllDropZonesInGame[id_];
        }

        public Vector3 GetWorldPositiaon()
        {
            return transform.position;
        }
    } // End of DropZone
} // End of namespace
