namespace CYROTIX.Data
{
    // Datas como inteiros: AAAAMMDD, MMDD e dia juliano (nº de dias).
    public enum AnoMesDia : long { }
    public enum MesDia : uint { }
    public enum Juliana : long { }
}
