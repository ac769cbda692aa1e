/*
 * Records and replays one play-through. A Record holds a snapshot of the game manager state plus
 * ordered lists of unique IDs, random numbers and passes. Its Get methods give these back in
 * recorded order by moving read cursors forward. The static _current record and the _records
 * dictionary are shared across the application. Records come from files through RWUtils and are
 * started by name with RunRecord. Run applies the snapshot, rewinds the cursors, marks the record
 * as playing, and starts automatic play after a timer.
 */
namespace Game
{
    using System.Collections.Generic;
    using UnityEngine;

    /** Record one play through */
    public class GameRecorder : MonoBehaviour
    {
        /**--- Variables ---*/

        // Static through the application instance.
        private static Record _current;

        /// <summary>
        /// Key looked up in _records by the "Run Record" context menu; it must match a fetched
        /// record's name.
        /// </summary>
        [SerializeField]
        private string _nameOfRecordToLoad;
        /// <summary>
        /// File name passed to RWUtils.SaveGameRecordToFile by the "Save Current Record Now"
        /// context menu.
        /// </summary>
        [SerializeField]
        private string _nameOfRecordToSave;

        /** ----------------------------------- Static functions ------------------------------ */
        // -----------------------------------------------------------------
        public static Record GetCurrent()
        {
            // Lazily starts a recording from the current game state, so GetCurrent never returns
            // null.
            if (_current == null)
            {
                CreateNewFromCurrentGameState();
            }
            return _current;
        }


        // -----------------------------------------------------------------
        public static void ResetStaticVariables()
        {
            // Clears both statics, which otherwise live as long as the application. After this,
            // RunRecord finds no name until records are fetched again.
            _current = null;
            _records = new Dictionary<string,Record>();
        }

        // -----------------------------------------------------------------
        public static bool IsValid
        {
            get
            {
                // False until a recording is started or a record is run.
                return _current != null;
            }
        }

        /** ------------------------- Public Static functions ------------------------------ */


        // - - - - - - - - - - - - - - - - - - - - - 
        [ContextMenu("Fetch Records From Files")]
        void FetchRecordsFromFiles()
        {
            // Replaces the whole dictionary, so records loaded earlier but missing from the files
            // are dropped.
            _records = RWUtils.FetchGameRecordsFromFiles();
        }

        public static void FetchRecordsFromFilesFromDebugLine()
        {
            // Same as the context-menu version, reachable without an inspector.
            _records = RWUtils.FetchGameRecordsFromFiles();
        }

        // - - - - - - - - - - - - - - - - - - - - - 
        [ContextMenu("Save Current Record Now")]
        void SaveCurrentRecordNow()
        {
            RWUtils.SaveGameRecordToFile(_current, _nameOfRecordToSave);
        }

        [ContextMenu("Start Recording Now")]
        void StartRecordingNow()
        {
            CreateNewFromCurrentGameState();
        }

        public static void SaveCurrentRecordFromDebugInputLine( string fileName_ )
        {
            RWUtils.SaveGameRecordToFile( _current, fileName_ );
        }

        // - - - - - - - - - - - - - - - - - - - - - 
        [ContextMenu("Run Record")]
        void RunRecord()
        {
            RunRecord( _nameOfRecordToLoad );
        }

        /** Load a specific state and apply it. */
        public static void RunRecord(string name_)
        {
            // On an unknown name it logs and returns, leaving _current and its playing state
            // unchanged.
            if( _records.ContainsKey(name_) == false )
            {
                RWDebug.LogError("GameRecorder.Record.RunRecord: name_ " + name_ + " cannot be found in the dictionary!");
                return;
            }
            // The loaded record becomes current, so IsPlaying and later Get calls through
            // GetCurrent read from it.
            _current = _records[name_];

            _current.Run();
        }

        // ---------------------------------------------------------
        // Create a new record with the image of the current state of the game
        public static void CreateNewFromCurrentGameState()
        { 
            // Replaces any existing record: the lists start empty and the cursors at zero, so
            // earlier recorded values are lost.
            _current = new Record();
            // The snapshot is taken now, so a replay restarts the game from this point, not from
            // the start of the match.
            GameManagerImage image = GameManagerFunctions.GetImage( GameManager.GetInterfaceInstance() );
            _current.SetGameImage( image );

            RWDebug.LogWarning("Start recording game!");
        }

        // ----------------------------------------------------------------
        public static bool IsPlaying
        {
            get
            {
                // IsValid is checked first so a missing record reads as not playing, with no null
                // access.
                return IsValid && _current._isPlaying;
            }
        }

        /** ----------------------------------- Variables ------------------------------ */
        static Dictionary<string, Record> _records = new Dictionary<string,Record>();
    
        /// <summary>
        /// One recording: a game snapshot plus the sequences of values consumed during play, served
        /// back through read cursors.
        /// </summary>
        public class Record
        {
            

            /** ----------------------------------- Operations ------------------------------ */
            
            void Reset()
            {
                // Only the cursors are rewound; the recorded lists stay, so a record can be
                // replayed more than once.
                _nextUniqueIDIndex = 0;
                _nextRandomNumberIndex = 0;
            }
            
            // - - - - - - - - - - - - - - - - - - - - - 
            public void SetGameImage(GameManagerImage image_)
            {
                _gameImage = image_;
            }


            // - - - - - - - - - - - - - - - - - - - - - 
            public void Run()
            {
                // after found the proper record, set the GM at the point when it was last saved.
                GameManager gManager_ = GameManager.GetRealGameInstance();
                // The snapshot is applied before the timer is set, so CurrentPlayerTurn read
                // inside the timer reflects the restored state.
                GameManagerFunctions.ApplyImage( gManager_, _gameImage );

                Reset();

                _isPlaying = true;


                // The board is looked up when the timer fires, 2 units later as GMSetTimer
                // measures them, not when Run is called.
                GameManager.GMSetTimer( () => 
                {
                    UserBoardFunctions.PlayAutomatically( OwnerTools.GetBoard( gManager_.CurrentPlayerTurn ) );

                }, 2 );
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public void Stop()
            {
                _isPlaying = false;
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public void AddPass( 
                bool      bDuoToTimeUp_ )
            {
                IGameManager gManager_ = GameManager.GetInterfaceInstance();

                // A pass is identified by round, turn and player; the lookups below match on
                // exactly these three fields.
                Pass pass_ = new Pass() { round = gManager_.CurrentRound,
                                          turn = gManager_.CurrentTurn, 
                                          bDuoToTimeUp = bDuoToTimeUp_,
                                          player = gManager_.CurrentPlayerTurn };

                _passes.Add( pass_ );
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public bool GetPassedDuoTimeUpForCurrentTurn()
            { 
                IGameManager gManager_ = GameManager.GetInterfaceInstance();

                // Find returns the first match or null. If several passes share round, turn and
                // player, only the earliest is seen.
                Pass pass_ = _passes.Find((Pass dPass_) => { return 
                                                                dPass_.round == gManager_.CurrentRound &&
                                                                dPass_.turn == gManager_.CurrentTurn &&
                                                                dPass_.player == gManager_.CurrentPlayerTurn; });

                // Example: a pass recorded with bDuoToTimeUp false gives false here, yet
                // GetBShouldPass still returns true.
                return pass_ != null && pass_.bDuoToTimeUp;
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public bool GetBShouldPass()
            { 
                IGameManager gManager_ = GameManager.GetInterfaceInstance();

                Pass pass_ = _passes.Find((Pass dPass_) => { return 
                                                                dPass_.round == gManager_.CurrentRound &&
                                                                dPass_.turn == gManager_.CurrentTurn &&
                                                                dPass_.player == gManager_.CurrentPlayerTurn; });

                // True for any recorded pass at this round, turn and player, whether or not it
                // came from time running out.
                return pass_ != null;
            }


            // - - - - - - - - - - - - - - - - - - - - - 
            public void AddUnqiueID( int uniqueID_ )
            {
                _uniqueIDs.Add( uniqueID_ );
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public int GetNextUnqiueID()
            {
                // Same as index >= Count. Example: with 3 IDs and index 3, 3 < 4 holds, so it logs
                // and returns -1 without moving the cursor.
                if( _uniqueIDs.Count < _nextUniqueIDIndex + 1)
                {
                    RWDebug.LogError("GameRecorder.GetProperUniqueID: _nextUniqueIDIndex is not in the list! ( Record ended? )");
                    return -1;
                }

                int uniqueID_ = _uniqueIDs[_nextUniqueIDIndex];
                // The cursor moves only on success, so each stored ID is handed out once per
                // replay, in the order it was added.
                _nextUniqueIDIndex++;

                return uniqueID_;
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public void AddRandomNumber( int number_ )
            {
                _randomNumbers.Add( number_ );
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public int GetNextRandomNumber( out int index_ )
            {
                // Same bounds rule as GetNextUnqiueID; on failure index_ is also -1, so callers
                // can tell exhausted from a real value.
                if( _randomNumbers.Count < _nextRandomNumberIndex + 1)
                {
                    RWDebug.LogError("GameRecorder.GetProperUniqueID: _nextRandomNumberIndex is not in the list! ( Record ended? )");
                    index_ = -1;
                    return -1;
                }

                int number_ = _randomNumbers[_nextRandomNumberIndex];
                // Reports the position read, before the cursor moves on.
                index_ = _nextRandomNumberIndex;
                _nextRandomNumberIndex++;

                return number_;
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public JSONObject GetJson()
            {
                // Builds a positional array of ids, randoms, image and passes. SetFromJson reads
                // indices 0 to 3, so both must keep this order.
                JSONObject json_ = new JSONObject();

                // ----- list of unique ids -----
                json_.Add( JsonUtil.ToJson( _uniqueIDs ) );

                // ----- list of random numbers -----
                json_.Add( JsonUtil.ToJson( _randomNumbers ) );

                // ----- game image -----
                json_.Add( _gameImage.GetJson() );

                // ----- list of passes -----
                json_.Add( JsonUtil.ToJson(_passes) );

                return json_;
            }

            // - - - - - - - - - - - - - - - - - - - - - 
            public void SetFromJson(JSONObject json_)
            {
                // ----- list of unique ids -----
                _uniqueIDs = JsonUtil.ToIntsList( json_[0] );

                // ----- list of random numbers -----
                _randomNumbers = JsonUtil.ToIntsList( json_[1] );

                // ----- game image -----
                _gameImage = new GameManagerImage();
                // A fresh image is built before filling, so the loaded record never shares a
                // snapshot with another.
                _gameImage.SetFromJson( json_[2] );

                // ----- list of passes -----
                _passes = JsonUtil.ToGameRecorderRecordPassList( json_[3] );
            }
            /** ----------------------------------- Variables ------------------------------ */

            GameManagerImage                            _gameImage;

            /// <summary>
            /// Filled in order during recording; read in the same order from _nextUniqueIDIndex.
            /// </summary>
            List<int>                                   _uniqueIDs = new List<int>();
            List<int>                                   _randomNumbers = new List<int>();
            /// <summary>
            /// Searched by round, turn and player rather than read by cursor.
            /// </summary>
            List<Pass>                                  _passes = new List<Pass>();

            /// <summary>
            /// Index of the next entry to hand out; Reset sets both cursors to zero and SetFromJson
            /// leaves them as they were.
            /// </summary>
            int                                         _nextUniqueIDIndex;
            int                                         _nextRandomNumberIndex;
        
            public class Pass
            {
                public int                              round;
                public int                              turn;
                public bool                             bDuoToTimeUp;   // was this pass happened due to "times up" event ?
                public UserObject.Owner                 player;
            }

            /// <summary>
            /// Set by Run and cleared by Stop; read through GameRecorder.IsPlaying.
            /// </summary>
            public bool    _isPlaying;
        }
    }
}
