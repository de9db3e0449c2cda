/// <summary>
/// Maps a PLAYER_NAMES value to the display string shown for that player through a switch. Any
/// value without a case, including values added to the enum later, falls through to the generic
/// "Player".
/// </summary>
public static class PlayerNames
{
	public static string GetPlayerRealName(PLAYER_NAMES playerEnum){

		switch (playerEnum) {
		case PLAYER_NAMES.ALBISU: 	       return "Albisu";
		case PLAYER_NAMES.BARRIOLA:        return "Barriola";
		case PLAYER_NAMES.BENGOETXEA:      return "Bengoetxea VI";
		case PLAYER_NAMES.BEROIZ: 	       return "Beroiz";
		case PLAYER_NAMES.IRUJO:     	   return "Mtz. de Irujo";
		case PLAYER_NAMES.JAUNARENA:       return "Jaunarena";
		case PLAYER_NAMES.MERINO: 		   return "Merino II";
		case PLAYER_NAMES.OLAIZOLA:        return "Olaizola II";
		case PLAYER_NAMES.URRUTIKOETXEA:   return "Urrutikoetxea";
		case PLAYER_NAMES.XALA:       	   return "Xala";
		}

		return "Player";
	}
}
