/*
 * Records a match so it can be replayed. A Record keeps a snapshot of the game state, the unique
 * IDs and random numbers used, and the passes made; the ID and number lists are read back in
 * order, each through its own cursor. The static side holds the current Record and a name-keyed
 * dictionary filled from files, and RunRecord makes one current and runs it. Run restores the
 * snapshot into the real game, rewinds both cursors, marks the record as playing and, two seconds
 * later, starts automatic play for the player whose turn it is. GetJson and SetFromJson share one
 * fixed element order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    public class GameRecorder : MonoBehaviour
    {
        public class Record
        {
            private GameManagerImage _gameImage;

            private List<int> _uniqueIDs = new List<int>();
            /// <summary>
            /// Index of the next ID that GetNextUnqiueID hands out; Reset rewinds it to 0.
            /// </summary>
            private int _nextUniqueIDIndex;

            private List<int> _randomNumbers = new List<int>();
            private int _nextRandomNumberIndex;

            /// <summary>
            /// Read by the static IsPlaying; set by Run and cleared only by Stop.
            /// </summary>
            public bool _isPlaying;

            public Record()
            {
            }   

            /// <summary>
            /// One recorded pass, identified by round, turn and player; bDuoToTimeUp stores the
            /// flag given to AddPass.
            /// </summary>
            public class Pass
            {
                public int round;
                public int turn;
                public bool bDuoToTimeUp;

                public UserObject.Owner player;

            }
            private List<Pass> _passes = new List<Pass>();

            /// <summary>
            /// Rewinds both playback cursors so the recorded lists are consumed from their start
            /// again; the lists themselves are kept.
            /// </summary>
            private void Reset()
            {
                _nextUniqueIDIndex = 0;
                _nextRandomNumberIndex = 0;
            }

            public void SetGameImage(GameManagerImage image_)
            {
                _gameImage = image_;
            }

            public void Run()
            {
                // The snapshot is applied before the cursors are rewound and the playing flag is
                // set; automatic play then starts 2 seconds later for the board of whoever's turn
                // it is after the snapshot.
                GameManager gManager_ = GameManager.GetRealGameInstance();
                GameManagerFunctions.ApplyImage(gManager_, _gameImage);
                Reset();
                _isPlaying = true;

                GameManager.GMSetTimer(
                    () =>
                    {
                        UserBoardFunctions.PlayAutomatically(
                            OwnerTools.GetBoard(gManager_.CurrentPlayerTurn)
                        );
                    },
                    2.0f
                );
            }

            /// <summary>
            /// Only clears the flag; a timer already scheduled by Run still fires.
            /// </summary>
            public void Stop()
            {
                _isPlaying = false;
            }

            /// <summary>
            /// Stamps the pass with the game's current round, turn and turn player, so the lookups
            /// below match it when playback reaches the same point.
            /// </summary>
            public void AddPass(bool bDuoToTimeUp_)
            {
                IGameManager gManager_ = GameManager.GetInterfaceInstance();

                Pass pass_ = new Pass()
                {
                    round = gManager_.CurrentRound,
                    turn = gManager_.CurrentTurn,
                    bDuoToTimeUp = bDuoToTimeUp_,
                    player = gManager_.CurrentPlayerTurn
                };

                _passes.Add(pass_);
            }
            public bool GetPassedDuoTimeUpForCurrentTurn()
            {
                IGameManager gManager_ = GameManager.GetInterfaceInstance();

                // Find returns the first pass matching the current round, turn and player, so if
                // there are duplicates only the earliest counts.
                Pass recordPass_ = _passes.Find(
                    (Pass dPass_) => dPass_.round == gManager_.CurrentRound && dPass_.turn == gManager_.CurrentTurn && dPass_.player == gManager_.CurrentPlayerTurn
                );

                return recordPass_.bDuoToTimeUp;
            }
            public bool GetBShouldPass()
            {
                IGameManager gManager_ = GameManager.GetInterfaceInstance();

                Pass recordPass_ = _passes.Find(
                    (Pass dPass_) => dPass_.round == gManager_.CurrentRound && dPass_.turn == gManager_.CurrentTurn && dPass_.player == gManager_.CurrentPlayerTurn
                );

                // True when any pass was recorded for the current round, turn and player.
                return recordPass_ != null;
            }

            public void AddUnqiueID(int uniqueID_)
            {
                _uniqueIDs.Add(uniqueID_);
            }
            public int GetNextUnqiueID()
            {
                // Fails once the cursor reaches the end: with 3 IDs recorded, the fourth call has
                // index 3 and 3 < 4, so it returns -1 and the cursor does not move.
                if(_uniqueIDs.Count < _nextUniqueIDIndex + 1)
                {
                    RWDebug.LogError("GameRecorder.GetProperUniqueID: _nextUniqueIDIndex is not in the list! ( Record ended? )");
                    return -1;
                }

                int uniqueID_ = _uniqueIDs[_nextUniqueIDIndex];
                _nextUniqueIDIndex++;
                return uniqueID_;
            }

            public void AddRandomNumber(int number_)
            {
                _randomNumbers.Add(number_);
            }
            /// <summary>
            /// Same scheme as GetNextUnqiueID; index_ reports which recorded position was consumed,
            /// or -1 when the list is used up.
            /// </summary>
            public int GetNextRandomNumber(out int index_)
            {    
                if(_randomNumbers.Count < _nextRandomNumberIndex + 1)
                {
                    RWDebug.LogError("GameRecorder.GetProperUniqueID: _nextRandomNumberIndex is not in the list! ( Record ended? )");
                    index_ = -1;
                    return -1;
                }

                int randomNumber_ = _randomNumbers[_nextRandomNumberIndex];
                index_ = _nextRandomNumberIndex;
                _nextRandomNumberIndex++;
                return randomNumber_;
            }


            public JSONObject GetJson()
            {
                // Elements go in at positions 0 to 3 in this order, and SetFromJson reads them
                // back by those indices, so both methods must change together.
                JSONObject json = new JSONObject();

                json.Add(RWJsonUtil.ToJson(_uniqueIDs));
                json.Add(RWJsonUtil.ToJson(_randomNumbers));
                json.Add(_gameImage.GetJson());
                json.Add(RWJsonUtil.ToJson(_passes));

                return json;
            }
            public void SetFromJson(JSONObject json_)
            {
                _uniqueIDs = RWJsonUtil.ToIntsList(json_[0]);
                _randomNumbers = RWJsonUtil.ToIntsList(json_[1]);
                _gameImage = new GameManagerImage();
                _gameImage.SetFromJson(json_[2]);
                _passes = RWJsonUtil.ToGameRecorderRecordPassList(json_[3]);
            }
        }

        [SerializeField]
        private string _nameOfRecordToLoad;

        [SerializeField]
        private string _nameOfRecordToSave;

        private static Record _current;
        /// <summary>
        /// Creates a Record from the live game state on first use, so callers always receive a
        /// non-null record.
        /// </summary>
        public static Record GetCurrent()
        {
            if(_current == null)
            {
                CreateNewFromCurrentGameState();
            }

            return _current;
        }
        /// <summary>
        /// Drops the current record and every fetched record.
        /// </summary>
        public static void ResetStaticVariables()
        {
            _current = null;
            _records = new Dictionary<string, Record>();
        }
        public static bool IsValid { get { return _current != null; } }

        [ContextMenu("Fetch Records From Files")]
        private void FetchRecordsFromFiles()
        {
            _records = RWUtils.FetchGameRecordsFromFiles();
        }
        public static void FetchRecordsFromFilesFromDebugLine()
        {
            _records = RWUtils.FetchGameRecordsFromFiles();
        }

        [ContextMenu("Save Current Record Now")]
        private void SaveCurrentRecordNow()
        {
            RWUtils.SaveGameRecordToFile(_current, _nameOfRecordToSave);
        }

        [ContextMenu("Start Recording Now")]
        private void StartRecordingNow()
        {
            CreateNewFromCurrentGameState();
        }

        public static void SaveCurrentRecordFromDebugInputLine(string fileName_)
        {
            RWUtils.SaveGameRecordToFile(_current, fileName_);
        }

        [ContextMenu("Run Record")]
        private void RunRecord()
        {
            RunRecord(_nameOfRecordToLoad);
        }
        /// <summary>
        /// The name must be a key loaded by one of the fetch methods; otherwise an error is logged
        /// and the current record is left as it was.
        /// </summary>
        public static void RunRecord(string name_)
        {
            if(_records.ContainsKey(name_) == false)
            {
                RWDebug.LogError("GameRecorder.Record.RunRecord: name_ " + name_ + " cannot be found in the dictionary!");
                return;
            }

            _current = _records[name_];
            _current.Run();
        }


        private static Dictionary<string, Record> _records = new Dictionary<string, Record>();


        /// <summary>
        /// Replaces any current record with a fresh one whose snapshot is the game state at this
        /// moment; its ID, number and pass lists start empty.
        /// </summary>
        public static void CreateNewFromCurrentGameState()
        {
            _current = new Record();

            GameManagerImage image_ = GameManagerFunctions.GetImage(GameManager.GetInterfaceInstance());
            _current.SetGameImage(image_);

            RWDebug.LogWarning("Start recording game!");
        }

        /// <summary>
        /// False when there is no current record, so callers need no null check.
        /// </summary>
        public static bool IsPlaying { get { return IsValid && _current._isPlaying; } }
    }
}
