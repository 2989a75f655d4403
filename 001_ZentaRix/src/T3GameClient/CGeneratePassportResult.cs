/*
 * Plain data shapes for server replies: a passport result, a login response with its character
 * summaries, a my-server response and entry, and a game user auth response with its role list.
 * They hold no logic. LitJson and callers fill and read the public fields by name, so renaming a
 * field changes which key it maps to.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


namespace T3GameClient 
{
public class CGeneratePassportResult
{
	#region PhpServer_Private_Data
	public string UserName;
	public string Password;
	public int ResultCode;
	public int IsSuccess;
	public string Pad;
	#endregion
};

    public class LoginResponse
    {
        public int ret_code;
        public ulong ctl_code;
        public List<string> values;
        public List<string> events;
        public string token;
        public UInt32 user_id;
        /// <summary>
        /// This field stays null when the reply omits the key, so readers should check before
        /// iterating.
        /// </summary>
        public List<LoginCharSummary> char_summary;
        public UInt32 best_camp;
    };

    // One character's information.
    public class LoginCharSummary
    {
        public UInt32 state;
        public string name;
        public UInt32 people;
        public UInt32 location;
        public UInt32 level;
        public UInt64 visual_prop_a;
        public UInt64 visual_prop_b;
        public UInt64 visual_prop_c;
        public UInt32 sheet_id;
        public UInt32 title;
        public UInt32 char_Slot;
        public uint in_ring_session;
        public uint edit_session;
        public uint newbieland;
        public int pos_x;
        public int pos_y;
        public int delete_time;
        public UInt32 role_id;
        public UInt64 char_id;

    }

    public class MyServerResponse 
    {
        public int ResultCode;
        public string RoleInfo;
    }

    /// <summary>
    /// Field names are kept short and must match the reply keys exactly.
    /// </summary>
    public class MyServerInfo 
    {
        public int gw;
        public string rn;
        public int rl;
        public int ro;
        public int rg;
    }




    public class GameUserAuthResponse
    {
        public int result_code;
        public uint game_id;
        public uint user_id;
        public string user_name;
        public string cp_ret_msg;
        public uint timestamp;
        public string game_token;
        /// <summary>
        /// Like char_summary, this list starts null and stays null if the reply lacks it.
        /// </summary>
        public List<GameRoleSummary> role_list;
    };

    // One character's information.
    public class GameRoleSummary
    {
        public uint gateway_id;
        public uint role_id;
        public string role_name;
        public uint role_level;
        public uint role_gender;
        public uint role_occupation;
        public uint role_create_time;
    }   
}
