using System.Collections.Generic;
using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// Runs the skill projectiles: CreateProjectile hands out a pooled one, AddProjectileToQueue
    /// puts a filled-in one on its way, and Update (once a frame) moves every queued projectile
    /// on, giving it back to the pool when it is done.
    /// </summary>
    public class ProjectileManager : Singleton<ProjectileManager>
    {
        private ObjectPool mProjectilePool = new ObjectPool();
        private List<Projectile> mProjectiles = new List<Projectile>();

        public ProjectileManager()
        {
            mProjectilePool.Initialize(typeof(Projectile), null, 16, 512);
        }

        // The pool resets a projectile when it is given back, and a new one starts reset.
        public Projectile CreateProjectile()
        {
            return mProjectilePool.RentObject() as Projectile;
        }

        public void AddProjectileToQueue(Projectile projectile)
        {
            if (projectile == null || mProjectiles.Contains(projectile))
            {
                return;
            }
            mProjectiles.Add(projectile);
        }

        public void DestroyProjectile(Projectile projectile)
        {
            if (projectile == null)
            {
                return;
            }
            mProjectiles.Remove(projectile);
            projectile.ShutDown();
            mProjectilePool.GiveBackObject(projectile.GetHashCode());
        }

        public void Update()
        {
            double now = Time.time;
            for (int i = mProjectiles.Count - 1; i >= 0; --i)
            {
                Projectile projectile = mProjectiles[i];
                if (!projectile.Update(now))
                {
                    mProjectiles.RemoveAt(i);
                    mProjectilePool.GiveBackObject(projectile.GetHashCode());
                }
            }
        }

        /// <summary>
        /// Stops every projectile already in flight; their impacts do not happen.
        /// </summary>
        public void CancleAllProjectile()
        {
            for (int i = mProjectiles.Count - 1; i >= 0; --i)
            {
                if (mProjectiles[i].IsLaunched)
                {
                    DestroyProjectile(mProjectiles[i]);
                }
            }
        }

        /// <summary>
        /// Drops every projectile that has not set off yet.
        /// </summary>
        public void ShutDownUnActivedProjectileImmediately()
        {
            for (int i = mProjectiles.Count - 1; i >= 0; --i)
            {
                if (!mProjectiles[i].IsLaunched)
                {
                    DestroyProjectile(mProjectiles[i]);
                }
            }
        }
    }
}
