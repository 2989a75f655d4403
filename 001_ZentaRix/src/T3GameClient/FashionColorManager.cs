using UnityEngine;
using System.Xml.Serialization;
using Common;
using ZentaRix;

namespace T3GameClient
{
    class FashionColorManager:Singleton<FashionColorManager>
    {
        /// <summary>
        /// Holds the color configuration from the last SetColorInfo call; it is null until then, so
        /// GetColorInfo returns null before any set.
        /// </summary>
        ColorConfInfo mColorInfo = null;

        public ColorConfInfo GetColorInfo()
        {
            return mColorInfo;
        }

        public void SetColorInfo(ColorConfInfo info)
        {
            mColorInfo = info;
        }

        public void OnItemDyeResponse(PBMsgDyeResponse response)
        {
            // Raises the dye event and attaches the part slot first and the dye id second, so
            // listeners read parameters in that order.
            ClientEvent e1 = ClientEventManager.GetInstance().AddEvent(GameEventID.GEFashionColorDye);
            if (e1 != null)
            {
                e1.AddParameter(response.part_slot);
                e1.AddParameter(response.item_dye_id);
            }
        }

        public void OnItemDyeReplaceResponse(PBMsgDyeReplaceResponse response)
        {
            // Raises the replace event with no parameters, and nothing from the response is read.
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEFashionColorDyeReplace);
        }

        public void OnItemDyeClearResponse(PBMsgClearDyeResponse response)
        {
            ClientEvent e1 = ClientEventManager.GetInstance().AddEvent(GameEventID.GEFashionColorDyeClear);
            // When AddEvent returns null, the response data is not passed on.
            if (e1 != null)
            {
                e1.AddParameter(response.dye_id);
            }
        }
    }
}
