namespace T3GameClient
{
    /// <summary>
    /// Child index of each visual property under an entity's database node, as the server numbers
    /// them (see the numbers noted at EntityCL.UpdateVisualProperty).
    /// </summary>
    public static class EntityPropertyID
    {
        public const ushort ServerPos = 0;    // position of the entity (its X, Y, Z are children 0, 1, 2)
        public const ushort ServerPosX = 0;
        public const ushort ServerPosY = 1;
        public const ushort ServerPosZ = 2;
        public const ushort OrientX = 3;    // heading
        public const ushort Function = 5;    // state flags
        public const ushort Name = 6;
        public const ushort Target = 7;
        public const ushort MousePos = 8;    // synchronised click position
        public const ushort Mode = 9;    // behaviour mode in use
        public const ushort Vpa = 10;    // visual property A
        public const ushort Vpb = 11;    // visual property B
        public const ushort Vpc = 12;    // visual property C
        public const ushort Mount = 13;
        public const ushort EntityMounted = 14;    // slot of the mount entity a rider sits on
        public const ushort RiderEntity = 15;    // slot of the entity riding a mount
        public const ushort Contextual = 16;    // NPC look switch
        public const ushort BarsHp = 17;    // HP bar
        public const ushort BarsMp = 18;    // MP bar
        public const ushort TargetList0 = 19;    // masters of a summoned entity (19 to 50)
        public const ushort TargetList1 = 20;
        public const ushort TargetList2 = 21;
        public const ushort TargetList3 = 22;
        public const ushort TargetList4 = 23;
        public const ushort TargetList5 = 24;
        public const ushort TargetList6 = 25;
        public const ushort TargetList7 = 26;
        public const ushort TargetList8 = 27;
        public const ushort TargetList9 = 28;
        public const ushort TargetList10 = 29;
        public const ushort TargetList11 = 30;
        public const ushort TargetList12 = 31;
        public const ushort TargetList13 = 32;
        public const ushort TargetList14 = 33;
        public const ushort TargetList15 = 34;
        public const ushort TargetList16 = 35;
        public const ushort TargetList17 = 36;
        public const ushort TargetList18 = 37;
        public const ushort TargetList19 = 38;
        public const ushort TargetList20 = 39;
        public const ushort TargetList21 = 40;
        public const ushort TargetList22 = 41;
        public const ushort TargetList23 = 42;
        public const ushort TargetList24 = 43;
        public const ushort TargetList25 = 44;
        public const ushort TargetList26 = 45;
        public const ushort TargetList27 = 46;
        public const ushort TargetList28 = 47;
        public const ushort TargetList29 = 48;
        public const ushort TargetList30 = 49;
        public const ushort TargetList31 = 50;
        public const ushort Clanid = 52;
        public const ushort FxSlot = 53;    // index of the visual effect binding
        public const ushort Pvpclamp = 56;
        public const ushort OwnePeople = 57;    // faction
        public const ushort Level = 58;
        public const ushort ArcID = 59;    // entity id
        public const ushort Cycle = 110;
    }
}
