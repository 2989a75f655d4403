// Stand-in for the Cinema Director plug-in's CutsceneEventArgs: the arguments of a cutscene event.
using System;

namespace CinemaDirector
{
    public class CutsceneEventArgs : EventArgs
    {
    }
}
