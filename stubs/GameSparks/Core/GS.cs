// Stand-in for the GameSparks SDK: GS, the SDK's entry point. It talks to the in-process server stand-in
// (GSServerStandIn), never to the network. Replies and messages are delivered by GS.Update(), which the
// engine stand-in's frame loop calls once a frame; until the first GS.Update() call (no frame loop, as
// in a plain test) replies are delivered at once, inside Send.
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public static class GS
    {
        static GS()
        {
            ServiceCalls.GSCallbacksStandIn.Install();
        }

        #region Variables
        static bool _bAvailable = false;
        static bool _bFrameLoopSeen = false;
        static long _frame = 0;
        static readonly List<KeyValuePair<long, Action>> _pending = new List<KeyValuePair<long, Action>>();
        static readonly List<KeyValuePair<float, Action>> _timed = new List<KeyValuePair<float, Action>>();
        static readonly List<Action> _waitingForConnection = new List<Action>();
        static readonly object _lock = new object();

        /// <summary>Frames between a Reset or Reconnect (or the first frame) and the connection being announced.</summary>
        public static int ReconnectDelayFrames = 10;
        #endregion

        #region Events
        /// <summary>Raised on every change of the connection: true when connected, false when lost.</summary>
        public static Action<bool> GameSparksAvailable;

        /// <summary>Raised with the player id when a player is authenticated.</summary>
        public static Action<string> GameSparksAuthenticated;
        #endregion

        #region State
        /// <summary>True while connected to the server stand-in. Without a frame loop it connects on first use.</summary>
        public static bool Available
        {
            get
            {
                if (!_bFrameLoopSeen && !_bAvailable && !_bReconnectScheduled)
                {
                    _bAvailable = true;
                }
                return _bAvailable;
            }
        }

        static bool _bReconnectScheduled = false;

        /// <summary>True once a player is authenticated on this connection.</summary>
        public static bool Authenticated { get { return GSServerStandIn.Instance.CurrentPlayerId != null; } }

        /// <summary>True when replies wait for the next GS.Update() (a frame loop is running).</summary>
        public static bool BDeliversOnNextFrame { get { return _bFrameLoopSeen; } }
        #endregion

        #region Connection
        /// <summary>Drops the session (the player is no longer authenticated) and reconnects a few frames later.</summary>
        public static void Reset()
        {
            GSServerStandIn.Instance.EndSession();
            if (!_bFrameLoopSeen)
            {
                // Without a frame loop the connection stays usable; the two availability events wait
                // for GS.Update() or FlushPending().
                _bAvailable = true;
                Schedule(() => RaiseAvailable(false), 1);
                Schedule(() => RaiseAvailable(true), 1);
                return;
            }
            Disconnect();
            Reconnect();
        }

        public static void Disconnect()
        {
            if (!_bAvailable) return;
            _bAvailable = false;
            Schedule(() => RaiseAvailable(false), 1);
        }

        public static void Reconnect()
        {
            if (_bAvailable || _bReconnectScheduled) return;
            _bReconnectScheduled = true;
            Schedule(() =>
            {
                _bReconnectScheduled = false;
                if (_bAvailable) return;
                _bAvailable = true;
                RaiseAvailable(true);
                SendWaitingRequests();
            }, ReconnectDelayFrames);
        }

        static void RaiseAvailable(bool bAvailable_)
        {
            Action<bool> handler = GameSparksAvailable;
            if (handler != null) handler(bAvailable_);
        }

        internal static void RaiseAuthenticated(string playerId_)
        {
            Action<string> handler = GameSparksAuthenticated;
            if (handler != null) handler(playerId_);
        }
        #endregion

        #region Frame pump
        /// <summary>
        /// Called once a frame by the engine stand-in's frame loop: the first call connects (and raises
        /// GameSparksAvailable(true) ReconnectDelayFrames later, as a connection takes a moment: by then the
        /// first scene has handed on to the intro); every call delivers the replies and messages that are due.
        /// </summary>
        public static void Update()
        {
            if (!_bFrameLoopSeen)
            {
                // The first frame connects; the connection is announced even when Available was read
                // (and so connected) before.
                _bFrameLoopSeen = true;
                if (!_bReconnectScheduled)
                {
                    _bAvailable = true;
                    Schedule(() => RaiseAvailable(true), ReconnectDelayFrames);
                }
            }
            _frame++;
            GSServerStandIn.PollInstance();
            List<Action> due = new List<Action>();
            lock (_lock)
            {
                for (int i = 0; i < _timed.Count; i++)
                {
                    if (_timed[i].Key <= UnityEngine.Time.unscaledTime)
                    {
                        due.Add(_timed[i].Value);
                        _timed.RemoveAt(i);
                        i--;
                    }
                }
                for (int i = 0; i < _pending.Count; i++)
                {
                    if (_pending[i].Key <= _frame)
                    {
                        due.Add(_pending[i].Value);
                        _pending.RemoveAt(i);
                        i--;
                    }
                }
            }
            foreach (Action action in due)
            {
                // As in Unity, an exception in one callback is logged and the others are still delivered.
                try { action(); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
            }
        }

        /// <summary>Delivers everything pending at once, whatever its frame (for tests without a frame loop).</summary>
        public static void FlushPending()
        {
            while (true)
            {
                List<Action> due = new List<Action>();
                lock (_lock)
                {
                    if (_pending.Count == 0 && _timed.Count == 0) return;
                    foreach (KeyValuePair<long, Action> pair in _pending) due.Add(pair.Value);
                    foreach (KeyValuePair<float, Action> pair in _timed) due.Add(pair.Value);
                    _pending.Clear();
                    _timed.Clear();
                }
                foreach (Action action in due) action();
            }
        }

        /// <summary>Runs action once seconds_ of engine time (UnityEngine.Time.unscaledTime) have passed
        /// (at once when there is no frame loop).</summary>
        internal static void DeliverAfterSeconds(float seconds_, Action action)
        {
            if (!_bFrameLoopSeen) { action(); return; }
            lock (_lock)
            {
                _timed.Add(new KeyValuePair<float, Action>(UnityEngine.Time.unscaledTime + seconds_, action));
            }
        }

        /// <summary>Runs action on the next frame (or at once when there is no frame loop).</summary>
        internal static void Deliver(Action action)
        {
            if (!_bFrameLoopSeen) { action(); return; }
            Schedule(action, 1);
        }

        static void Schedule(Action action, int frames_)
        {
            lock (_lock)
            {
                _pending.Add(new KeyValuePair<long, Action>(_frame + Math.Max(frames_, 0) + (frames_ == 0 ? 1 : 0), action));
            }
        }
        #endregion

        #region Requests
        /// <summary>
        /// Sends a request (its JSON, with "@class") to the server stand-in; onResponse gets the reply.
        /// While disconnected, a durable request waits for the connection and any other fails with
        /// {"error":"NOT_CONNECTED"}.
        /// </summary>
        internal static void Send(GSData request_, bool bDurable_, Action<GSData> onResponse_)
        {
            // The request is copied through JSON, as it would travel on the wire.
            GSData wire_ = new GSData(GSJson.From(request_.JSON) as IDictionary<string, object>);
            if (!Available)
            {
                if (bDurable_)
                {
                    _waitingForConnection.Add(() => Send(wire_, true, onResponse_));
                    return;
                }
                GSData error_ = GSServerStandIn.ErrorResponse(wire_, "error", "NOT_CONNECTED");
                if (onResponse_ != null) Deliver(() => onResponse_(error_));
                return;
            }
            GSData response_ = GSServerStandIn.Instance.Handle(wire_);
            if (onResponse_ != null) Deliver(() => onResponse_(response_));
        }

        /// <summary>Sends the durable requests that waited for the connection.</summary>
        static void SendWaitingRequests()
        {
            List<Action> waiting_ = new List<Action>(_waitingForConnection);
            _waitingForConnection.Clear();
            foreach (Action send_ in waiting_) send_();
        }
        #endregion
    }
}
