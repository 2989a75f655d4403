using SimpleAI.Planning;
using UnityEngine;

namespace SimpleAI.Navigation
{   
    public interface IHeightmap
    {
        // Returns the terrain height of the specified position.
        float SampleHeight(Vector3 position);
    }

    public interface INavTarget
    {
        /// <summary>
        /// Returns the position to head for, which may depend on where the path starts.
        /// </summary>
        Vector3 GetNavTargetPosition(Vector3 startPos);
    }
    
    /// <summary>
    /// Adds conversions between world positions and node indices to the planning graph.
    /// </summary>
    public interface IPathTerrain : IPlanningWorld
    {
        // Converts a world position into a path node index.
        int GetPathNodeIndex(Vector3 pos);

        // Returns the world position of the requested path node.
        Vector3 GetPathNodePos(int index);
    
        // Computes smoothing portals for funnel algorithm.
        void ComputePortalsForPathSmoothing(Vector3[] roughPath, 
            out Vector3[] aPortalLeftEndPts, 
            out Vector3[] aPortalRightEndPts);

        /// <summary>
        /// True when the world position lies inside this terrain's bounds.
        /// </summary>
        bool IsInBounds(Vector3 position);

        // Adjusts a position to be walkable based on the specified starting position. Useful for
        // mouse pick detection against walkable floor. 
        Vector3 GetValidPathFloorPos(Vector3 position, Vector3 startPos);

        // Returns the terrain height of the specified world position.
        float GetTerrainHeight(Vector3 position);
    }
    
    public interface IPathAgent
    {
        /// <summary>
        /// Gives the agent's foot position for a path toward the given goal.
        /// </summary>
        Vector3 GetPathAgentFootPos(Vector3 goalPos);

        /// <summary>
        /// Receives the finished query so the agent can read the solution path from it.
        /// </summary>
        void OnPathAgentRequestSucceeded(IPathRequestQuery request);

        void OnPathAgentRequestFailed();
    }

    public interface IPathRequestQuery
    {
        // Retrieves the path request's solution path in the form of a list of path nodes. 
        System.Collections.Generic.List<PathNode> GetSolutionPath();

        // Retrieves the path request's solution path in the form of a list of (x,y,z) points.
        Vector3[] GetSolutionPath(IPathTerrain world);

        Vector3 GetStartPos();

        Vector3 GetGoalPos();

        IPathAgent GetPathAgent();

        /// <summary>
        /// HasCompleted is for a finished request; HasSuccessfullyCompleted and HasFailed tell the
        /// two outcomes apart.
        /// </summary>
        bool HasCompleted();

        bool HasSuccessfullyCompleted();

        bool HasFailed();
    }
}
