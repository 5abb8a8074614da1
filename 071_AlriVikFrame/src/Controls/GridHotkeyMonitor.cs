/*
 * Keeps an ordered list of key predicates paired with actions. KeyDown runs every action whose
 * predicate accepts the key, in the order they were added, so one key can trigger several actions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace AlriVik.Frame.Controls
{
    public class GridHotkeyMonitor : List<(Func<Key, bool> predicate, Action action)>
    {
        public void Add(Func<Key, bool> predicate, Action action)
        {
            this.Add((predicate, action));
        }

        public void KeyDown(Key key)
        {
            foreach (var i in this)
            {
                if (i.predicate(key))
                {
                    i.action();
                }
            }
        }
    }
}
