using System;
using System.Collections.Generic;

/// <summary>
/// Shows menu panels one after another: a panel added to the sequence is shown once the panel
/// before it has hidden (at once when none is showing).
/// </summary>
public static class TweenPanelsSequenceManager
{
    private class Entry
    {
        public MenuPanel panel;
        public Action show;
    }

    private static readonly Queue<Entry> _sequence = new Queue<Entry>();
    private static MenuPanel _current;

    /// <summary>
    /// Queues panel_; show_ is what shows it.
    /// </summary>
    public static void AddToSequence(MenuPanel panel_, Action show_)
    {
        if (show_ == null)
        {
            RWDebug.LogError("TweenPanelsSequenceManager.AddToSequence: show_ is null");
            return;
        }
        _sequence.Enqueue(new Entry { panel = panel_, show = show_ });
        if (_current == null || !_current.BIsShown)
        {
            ShowNext();
        }
    }

    private static void ShowNext()
    {
        _current = null;
        if (_sequence.Count == 0)
        {
            return;
        }
        Entry entry_ = _sequence.Dequeue();
        _current = entry_.panel;
        if (_current != null)
        {
            _current.AddToNextOnHideFinish(ShowNext);
        }
        entry_.show();
        if (_current == null)
        {
            // Without a panel to wait for, the next one follows at once.
            ShowNext();
        }
    }
}
