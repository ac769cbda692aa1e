using System;

namespace ZalteNia
{
    /// <summary>
    /// An action kept until the moment it is due, then run once: Execute runs what is cached and
    /// empties it, so a second Execute does nothing until something is cached again.
    /// </summary>
    public class OneShotCachedAction
    {
        private Action _action;

        public void Execute()
        {
            Action action_ = _action;
            _action = null;
            if (action_ != null)
            {
                action_();
            }
        }
    }
}
