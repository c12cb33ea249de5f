/// <summary>
/// The game's shared enums: creature kinds, game, menu, scene and player states, shark types and
/// level goal kinds.
/// </summary>
public enum e_TYPES_OF_FISH {
	None,
	Smallfish,
	Squid,
	Stingray,
	BlowFish,
	Mackerel,
	Angler,
	Crab_Small,
	Crab_Med,
	Crab_Large,
	Dolphin,
	Kobra_Fish,
	Lobster,
	ScubaDiver,
	Striped_Marlin,
	Spear_Fish,
	Turtle,
	Jellyfish_Large,
	Jellyfish_Small,
	Whale,
	Octapus
}

public enum eGAME_STATE {
	None,
	GamePlay,
	Store
}

public enum eMENU_STATE {
	None,
	SharkSelection,
	Store
}

public enum eSCENE_STATE {
	GamePlay,
	Menu,
	SharkSelection
}

public enum ePLAYERSTATE {
	None,
	Swim,
	Death
}

public enum eSHARK_TYPE {
	Shark_1
}

public enum eLEVELTYPE {
	Survival,
	Treasure_Coins,
	Treasure_Diamond,
	Score,
	Kill_Scuba_Divers,
	Treasure_Species,
	Target_Based
}
