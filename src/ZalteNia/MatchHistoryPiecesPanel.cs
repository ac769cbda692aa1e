/*
 * Holds the match history grid and a mobile background through a static instance, which the latest
 * Awake sets. Start installs CustomSort on the grid. It orders pieces in reverse of their position
 * in MatchHistoryPiece.Visibles.
 */
using UnityEngine;

namespace ZalteNia
{
    public class MatchHistoryPiecesPanel : MonoBehaviour
    {
        [SerializeField] private UIGrid _grid;
        [SerializeField] private GameObject _mobileBlackSpriteBackground;

        public static void ShowMobileBlackSpriteBackground(
            bool bShow_
        )
        {
            if (RWUtils.IsNull(instance, "1"))
            {
                return;
            }
            RWUtils.SetActiveWithLog(instance._mobileBlackSpriteBackground, bShow_, "26");
        }

        /// <summary>
        /// Before any Awake has run, this is null; ShowMobileBlackSpriteBackground then does
        /// nothing and GetGrid returns null.
        /// </summary>
        private static MatchHistoryPiecesPanel instance;

        private void Awake()
        {
            instance = this;
        }
        
        private void Start()
        {
            _grid.onCustomSort = CustomSort;
        }

        /// <summary>
        /// A higher Visibles index sorts first, so indexes 4 and 1 return -1 and place the piece at
        /// 4 earlier. A piece that is not in Visibles gets index -1 and so sorts after every listed
        /// piece.
        /// </summary>
        private int CustomSort(
            Transform one_,
            Transform two_
        )
        {
            MatchHistoryPiece pieceOne_ = one_.GetComponent<MatchHistoryPiece>();
            MatchHistoryPiece pieceTwo_ = two_.GetComponent<MatchHistoryPiece>();
        
            int indexOne_ = MatchHistoryPiece.Visibles.FindIndex(dPiece_ => pieceOne_ == dPiece_);
            int indexTwo_ = MatchHistoryPiece.Visibles.FindIndex(dPiece_ => pieceTwo_ == dPiece_);
            
            if (indexOne_ > indexTwo_)
            {
                return -1;
            }
            else if (indexOne_ < indexTwo_)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public static UIGrid GetGrid()
        {
            if (RWUtils.IsNull(instance, "1"))
            {
                return null;
            }
            return instance._grid;
        }
    }
}
