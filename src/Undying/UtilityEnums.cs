namespace Undying {
    // Typically for animals
    public enum AnimalType {
        Wolf, 
        Rabit,
    }

    // Typically for players
    public enum CodyPlay {
        Nothing,
        ReadBook,
        PlayGameBoy,
        MouthOrgan,
    }
}
