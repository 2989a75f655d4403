// Stand-in for the Cinema Director plug-in's CutsceneHandler: the handler of a cutscene's finished and paused events.
namespace CinemaDirector
{
    public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);
}
