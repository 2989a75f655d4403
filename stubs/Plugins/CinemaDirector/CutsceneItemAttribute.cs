// Stand-in for the Cinema Director plug-in's CutsceneItemAttribute and CutsceneItemGenre: the editor menu label of a timeline item.
using System;

namespace CinemaDirector
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CutsceneItemAttribute : Attribute
    {
        public string Category { get; private set; }
        public string Label { get; private set; }
        public CutsceneItemGenre[] Genres { get; private set; }

        public CutsceneItemAttribute(string category, string label, params CutsceneItemGenre[] genres)
        {
            Category = category;
            Label = label;
            Genres = genres;
        }
    }

    public enum CutsceneItemGenre
    {
        GlobalItem,
        ActorItem,
    }
}
