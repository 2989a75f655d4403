/*
 * Pairs a numeric sheet ID with a string name and an optional System.Type. The values are filled
 * in through the BuildSheetID and BuildItemID overloads or through the individual setters.
 */
using System;
using ZenraLix;

namespace BellaZo
{
    public class SheetID
    {
        private uint Id = 0;                    // Unique numeric ID
        private string name;                    // String ID (i.e. npc_darius)
        private System.Type type = null;        // Class name of the below object

        public SheetID()
        {
        }

        public uint ID
        {
            get { return Id; }
        }

        /// <summary>
        /// Reads the same field as GetSheetID; both return whatever SetSheetID or a Build method
        /// last wrote.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Sets only the ID and the name, so a type stored earlier stays in place.
        /// </summary>
        public void BuildSheetID(uint sheetId, string sheetName)
        {
            Id = sheetId;
            name = sheetName;
        }

        /// <summary>
        /// Routes the name and the type through SetSheetID and SetSheetType, which makes this the
        /// only build overload that records a type.
        /// </summary>
        public void BuildSheetID(uint SheetId, string sheetName, string sheetTypeName, System.Type sheetType)
        {
            Id = SheetId;
            SetSheetID(sheetName);
            SetSheetType(sheetType);
        }

        public void BuildItemID(uint SheetId, string sheetName, string sheetTypeName)
        {
            Id = SheetId;
            name = sheetName;
        }

        public void SetSheetType(System.Type t)
        {
            type = t;
        }

        public System.Type GetSheetType()
        {
            return type;
        }

        public void SetSheetID(string name)
        {
            this.name = name;
        }

        public string GetSheetID()
        {
            return name;
        }

        public static uint TypeFromFileExtension(string fileExtension)
        {
            return (0);
        }

        public override string ToString()
        {
            return string.Format("ID:{0}, Name:{1}, Type:{2}", Id, name, "");
        }
    }
}
