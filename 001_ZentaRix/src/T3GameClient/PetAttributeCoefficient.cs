namespace T3GameClient
{
    /// <summary>
    /// Weights of the five pet attributes as the pet config gives them (number text, read with
    /// Convert.ToInt32).
    /// </summary>
    public class PetAttributeCoefficient
    {
        public string mConstitution;
        public string mDexterity;
        public string mInterlligence;
        public string mEnergy;
        public string mStrength;
    }
}
