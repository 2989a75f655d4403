/*
 * Plain data classes that describe selectable character looks. A RaceClass holds one SexClass per
 * sex, each SexClass holds face and hair BodyClass parts, and each part lists MeshClass entries
 * (display name, mesh name and texture name) alongside Unity Color values. getSexClass selects a
 * sex by Common.ESex, while getMesh goes through separate Sex and Body enums down to a single mesh
 * by index.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using BellaZo;
using Common;
using UnityEngine;


namespace BellaZo
{
    public class VisualColor
    {
        
        
        public VisualColor()
        {

        }
    }

    /// <summary>
    /// 图标数据
    /// </summary>
    public class MeshClass
    {
        /// <summary>
        /// 显示名称
        /// </summary>
        public string ShowName = "lovely";
        /// <summary>
        /// 网格
        /// </summary>
        public string MeshName = "GR_101_F";
        /// <summary>
        /// 贴图
        /// </summary>
        public string Texture = "GR_101_F_1";

        /// <summary>
        /// This is the only constructor, and it overwrites all three field initializer values.
        /// </summary>
        public MeshClass(string show,string mesh,string texture)
        {
            this.ShowName = show;
            this.MeshName = mesh;
            this.Texture = texture;
        }
    }
    /// <summary>
    /// 性別器官數據
    /// </summary>
    public class SexClass
    {
        /// <summary>
        /// 脸数据
        /// </summary>
        public BodyClass face = new BodyClass();
        /// <summary>
        /// 发数据
        /// </summary>
        public BodyClass hair = new BodyClass();
    }

    /// <summary>
    /// 器官数据，
    /// </summary>
    public class BodyClass
    {
        /// <summary>
        /// 网格数据
        /// </summary>
        public List<MeshClass> MeshList = new List<MeshClass>();
        /// <summary>
        /// 颜色数据
        /// </summary>
        public List<Color> color = new List<Color>();
    }

    public class RaceClass
    {
        /// <summary>
        /// Both sexes start with empty face and hair lists, so lookups find nothing until entries
        /// are added.
        /// </summary>
        public SexClass maleClass = new SexClass();
        public SexClass femalClass = new SexClass();

        /// <summary>
        /// ESex values other than Male and Female return null.
        /// </summary>
        public SexClass getSexClass(ESex sex)
        {
            switch (sex)
            {
                case Common.ESex.Male:
                    return maleClass;
                case Common.ESex.Female:
                    return femalClass;
            }
            return null;
        }

        /// <summary>
        /// Returns the n-th mesh of the chosen part. It returns null for a negative n, for an n at
        /// or beyond that list's count, or for a sex or body value not handled below. For example,
        /// with two male hair meshes, n 1 gives the second and n 2 gives null.
        /// </summary>
        public MeshClass getMesh(Sex sex, Body body, int n)
        {
            if (n < 0)
            {
                return null;
            }
            switch (sex)
            {
                case Sex.male:
                    switch (body)
                    {
                        case Body.Face:
                            if (n >= maleClass.face.MeshList.Count)
                            {
                                return null;
                            }
                            return maleClass.face.MeshList[n];
                        case Body.Hair:
                            if (n>= maleClass.hair.MeshList.Count)
                            {
                                return null;
                            }
                            return maleClass.hair.MeshList[n];
                    }
                    // A Body value with no case falls through to here and then to the final null.
                    break;
                case Sex.female:
                    switch (body)
                    {
                        case Body.Face:
                            if (n >= femalClass.face.MeshList.Count)
                            {
                                return null;
                            }
                            return femalClass.face.MeshList[n];
                        case Body.Hair:
                            if (n >= femalClass.hair.MeshList.Count)
                            {
                                return null;
                            }
                            return femalClass.hair.MeshList[n];
                    }
                    break;
            }
            return null;
        }

    }
}
