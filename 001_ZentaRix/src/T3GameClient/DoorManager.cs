/*
 * Records a boolean state per door name and applies it to the scene object of that name through
 * its ITriggerSwitch. UpdateDoorState stores a state and applies it at once. When the
 * default-door-state event later names a stored door, OnDoorTriggerAwake applies the stored state
 * again and removes the entry. Init creates the map and subscribes, and Free unsubscribes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace T3GameClient
{
    class DoorManager : Singleton<DoorManager>
    {
        Dictionary<string, bool> doorState = null;
        public DoorManager() { }

        public void Clear()
        {
            if (null != doorState)
            {
                doorState.Clear();
            }
        }

        public void Init()
        {
            if (null == doorState)
            {
                doorState = new Dictionary<string, bool>();
            }
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEGetDefaultDoorState, OnDoorTriggerAwake);
        }

        public void Free()
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGetDefaultDoorState, OnDoorTriggerAwake);
        }
        void OnDoorTriggerAwake(ClientEvent evt)
        {
            // Parameter 0 carries the door name; names with no stored state are ignored.
            if (evt == null || evt.GetParametersCout() < 1 || doorState == null) return;
            if (null == doorState ) return;
            string doorName = string.Empty;
            evt.GetParameterString(ref doorName, 0);
            if (string.IsNullOrEmpty(doorName)) return;
            if (!doorState.ContainsKey(doorName)) return;
            SwitchDoor(doorName, doorState[doorName]);
            doorState.Remove(doorName);
        }
        public void UpdateDoorState(string doorName, bool state)
        {
            if (null == doorState)
            {
                doorState = new Dictionary<string, bool>();
            }
            if (doorState.ContainsKey(doorName))
                doorState[doorName] = state;
            else
                doorState.Add(doorName, state);
            SwitchDoor(doorName, state);
        }

		public int GetDoorState(string doorName)
		{
			if (null == doorState) return -1;
			// Returns 1 for true, 0 for false, and -1 when the name is unknown or the map does not
			// exist yet.
			return (doorState.ContainsKey(doorName)) ? Convert.ToInt32(doorState[doorName]) : -1;
		}

        public void SwitchDoor(string doorName, bool state)
        {
            GameObject door = GameObject.Find(doorName);
            // When no object with that name is found, nothing changes here, but the state stays
            // stored for the awake event.
            if (null == door) return;

            ITriggerSwitch trigger = door.GetComponent<ITriggerSwitch>();
            if (null == trigger) return;

            trigger.switchDoor(state);
        }
    }
}
