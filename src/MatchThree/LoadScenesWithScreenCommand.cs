/*
 * Message holding the names of scenes to load; the list starts null until assigned.
 */
using System.Collections.Generic;

namespace MatchThree
{
    public class LoadScenesWithScreenCommand
    {
        public List<string> ScenesToLoad;
    }
}
