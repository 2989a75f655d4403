/*
 * Shows an optional weather particle effect, named in the current map's config and fixed to the
 * main camera. Init resets the particle and subscribes to the scene-load-end and weather-cancel
 * events. After each scene load, if the sky-effect quality setting allows it, AddWeather creates
 * the effect. Maps with random weather show it only on some loads and schedule a cancel event that
 * later calls Reset, which stops the particle and hands it back to FxManager. Other maps keep the
 * effect with no timer.
 */
using System;
using UnityEngine;

namespace T3GameClient
{
    class WeatherManager:Singleton<WeatherManager>
    {
        /// <summary>
        /// Base and scale for the lifetime of random weather, in the units SetTimeLapse takes.
        /// </summary>
        const int MINALIVETIME = 5 * 60;
        const int MAXALIVETIME = 30 * 60;

        ParticleInstance weatherParticle = null;

        ClientEvent weatherStopEvent = null;

        Vector3 tempPos;
   
        /// <summary>
        /// 初始化，添加Event方法订阅
        /// </summary>
        public void Init()
        {
            Reset();

            //Event订阅列表
            Singleton<ClientEventManager>.Instance.RemoveProcessFunction(Common.GameEventID.GELoadSceneEnd, OnSceneLoadDone);
            Singleton<ClientEventManager>.Instance.RemoveProcessFunction(Common.GameEventID.GECancleWeather, OnWeatherStop);
            

            Singleton<ClientEventManager>.Instance.AddProcessFunction(Common.GameEventID.GELoadSceneEnd, OnSceneLoadDone);
            Singleton<ClientEventManager>.Instance.AddProcessFunction(Common.GameEventID.GECancleWeather, OnWeatherStop);
           
        }
        /// <summary>
        /// 当加载地图完成时调用
        /// </summary>
        private void OnSceneLoadDone(ClientEvent eve)
        {

            //品质挡位低直接不显示
            if (!HardWareQuality.GetCurSysQualityInfo().mSkyEffectLevel)
            {
                return;
            }

            ushort mapId = Singleton<GameClient>.GetInstance().MapID;
            AddWeather(mapId);
        }

      
        /// <summary>
        /// 添加天气效果
        /// </summary>
        public void AddWeather(ushort mapId)
        {
            if (Camera.main == null)
           {
                return;
           }

            ZentaRix.PBGameMapConfig mapconfig = Singleton<CMapManager>.GetInstance().GetMapConfig(Singleton<GameClient>.GetInstance().MapID);
    
            //mapconfig 为空 或者 特效为空 直接退出
            if (mapconfig == null || string.IsNullOrEmpty(mapconfig.weather_name))
            {
                return;
            }

            //先把已有的Event移除
            if (weatherStopEvent != null)
            {
                Singleton<ClientEventManager>.GetInstance().RemoveEvent(weatherStopEvent);
            }

            //如果是随机的
            if (mapconfig.is_weather_random)
            {
                float random = UnityEngine.Random.value;
                // Weather appears on about 30 percent of loads of such a map, since Random.value
                // lies between 0 and 1.
                if (random <= 0.3f)
                {

                    CreateWeatherParticle(mapconfig.weather_name);

                    // random is at most 0.3 here, so the lifetime runs from 300 to 840; e.g.
                    // random 0.2 gives 300 + 360 = 660.
                    int time = MINALIVETIME + (int)(random * MAXALIVETIME);

                    //添加Timer 消除天气
                    weatherStopEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GECancleWeather);
                    if (weatherStopEvent != null)
                    {
                        weatherStopEvent.SetTimeLapse(time);
                    }

                    if (weatherParticle != null)
                    {
                        weatherParticle.Play();
                    }
                  
                }

            }
            else
            {
                CreateWeatherParticle(mapconfig.weather_name);
            }

            
        }

        private void CreateWeatherParticle(string particleName)
        {
            tempPos.Set(0, 0.1f, 0);
            //这里会问题，因为create时候，如果相机不存在，会设成0值，前景配置文件天气是主角后的第一个创建，所以相机还没有被创建出来，相机的默认位置为0,暂时先更改Create的位置
            weatherParticle = Singleton<FxManager>.GetInstance().CreateParticleInstance(particleName, tempPos, 10);
            // The effect is parented to the main camera at zero local offset so it moves and turns
            // with the view.
            if (weatherParticle != null)
            {
                weatherParticle.InstanceObject.transform.parent = Camera.main.transform;
                weatherParticle.InstanceObject.transform.localPosition = Vector3.zero;
                weatherParticle.InstanceObject.transform.localRotation = Quaternion.identity;
                weatherParticle.Play();
            }
        }

        public void OnWeatherStop(ClientEvent eve)
        {
            Reset();
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void Reset()
        {
            // Only an effect whose instance object still exists is stopped and given back to
            // FxManager; either way the reference is cleared so AddWeather starts fresh.
            if (weatherParticle != null)
            {
                if (weatherParticle.InstanceObject != null)
                {
                    weatherParticle.Stop();
                    
                    Singleton<FxManager>.GetInstance().AddFX(weatherParticle);
                }

                weatherParticle = null;
            }

        }

       
    }
}
