using UnityEngine;

public class MarvelLetters : MonoBehaviour
{
    /// <summary>
    /// Size of both tables. It equals packsCount times packLevelCount (15 × 12 = 180), so each pack
    /// maps to its own block of 12 consecutive entries. PackScene indexes by that block layout, so
    /// the three values must stay in step.
    /// </summary>
    public static int arraysLength = 180;

	/// <summary>
	/// Target length of each stored puzzle string. Names shorter than this are padded with random
	/// letters, and a name of this length or longer gets no padding. Example: "Ter Stegen" becomes
	/// TERSTEGEN, 9 letters, so 5 random letters are appended.
	/// </summary>
	public static int lettersLength = 14;

	/// <summary>
	/// Number of packs; 15 packs of packLevelCount entries cover all arraysLength slots.
	/// </summary>
	public static int packsCount = 15;

	/// <summary>
	/// Entries per pack. PackScene uses it as the stride, so pack L starts at index (L - 1) * 12
	/// and pack 3 starts at 24.
	/// </summary>
	public static int packLevelCount = 12;

    public static int winBonus = 2;

    /// <summary>
    /// Picture names indexed 0..179. Each one is both the last segment of the Resources path
    /// PackScene loads and the source of that entry's puzzle letters.
    /// </summary>
    public static string[] images = new string[arraysLength];

	/// <summary>
	/// Credit text for the picture at the same index in images; the two arrays only make sense as
	/// parallel pairs.
	/// </summary>
	public static string[] copyRights = new string[arraysLength];

    /// <summary>
    /// Color32 channels are bytes that convert to Color's 0..1 floats, so 50 becomes about 0.196
    /// and this is a dark grey rather than pure black.
    /// </summary>
    public static Color blackColor = new Color32(50, 50, 50, 255);
    /// <summary>
    /// 225 converts to about 0.882 red, with no green or blue and full alpha.
    /// </summary>
    public static Color redColor = new Color32(225, 0, 0, 255);

    /// <summary>
    /// Runs when the component wakes. It rewrites both static tables every time, then builds the
    /// saved puzzles only if they are not already stored.
    /// </summary>
    public void Awake()
	{
        images[0] = "Mandzukic";
        copyRights[0] = "Mara Linden - Wikipedia.org";

        images[1] = "Bale";
        copyRights[1] = "Павел Соснин - Football.ua";

        images[2] = "ronaldo";
        copyRights[2] = "Павел Соснин - Football.ua";

        images[3] = "Muller";
        copyRights[3] = "Tobias Wendell - Wikipedia.org";

        images[4] = "Pepe";
        copyRights[4] = "Павел Соснин - Football.ua";

        images[5] = "Kane";
        copyRights[5] = "bluefan_photos - flickr.com";

        images[6] = "Lewandowski";
        copyRights[6] = "Karl Brenner - flickr.com";

        images[7] = "Iniesta";
        copyRights[7] = "Антон Белов - Football.ua";

        images[8] = "Pique";
        copyRights[8] = "Ravi Sundar - flickr.com";

        images[9] = "buffon";
        copyRights[9] = "Puma - mynewsdesk.com";

        images[10] = "Cech";
        copyRights[10] = "Quillmark - Wikipedia.org";

        images[11] = "Pogba";
        copyRights[11] = "Omar Haddad - Wikipedia.org";

        // Index 12 opens the second block, so pack 2's first button loads Images/Pack2/Benteke (12
        // = 0 + (2 - 1) * 12).
        images[12] = "Benteke";
        copyRights[12] = "Renaud Fabien - Wikipedia.org";

        images[13] = "Nani";
        copyRights[13] = "Ярослав Ткач – Football.ua";

        images[14] = "Rakitic";
        copyRights[14] = "Роман Гриценко - Football.ua";

        images[15] = "Ibrahimovic";
        copyRights[15] = "Ярослав Ткач - Football.ua";

        images[16] = "Walker";
        copyRights[16] = "Snapwright - flickr.com";

        images[17] = "Hazard";
        copyRights[17] = "Nikita Sorokin - flickr.com";

        images[18] = "Ozil";
        copyRights[18] = "Gavin Hollis - flickr.com";

        images[19] = "Matuidi";
        copyRights[19] = "Антон Белов - Football.ua";

        images[20] = "Dzsudzsak";
        copyRights[20] = "Марина Зорина - soccer.ru";

        images[21] = "De Rossi";
        copyRights[21] = "Stefan Ivanovski - Wikipedia.org";

        images[22] = "Coman";
        copyRights[22] = "Fotoberg - Wikipedia.org";

        images[23] = "Modric";
        copyRights[23] = "Павел Соснин - Football.ua";

        images[24] = "Casillas";
        copyRights[24] = "Артём Лесной - Football.ua";

        images[25] = "calhanoglu";
        copyRights[25] = "Fotoberg - Wikipedia.org";

        images[26] = "Hummels";
        copyRights[26] = "Tobias Wendell - Wikipedia.org";

        images[27] = "De Bruyne";
        copyRights[27] = "Jens Holm - flickr.com";

        images[28] = "Neuer";
        copyRights[28] = "Роман Гриценко - Football.ua";

        images[29] = "Kucka";
        copyRights[29] = "Антон Белов - Football.ua";

        images[30] = "Dembele";
        copyRights[30] = "Fotoberg - Wikipedia.org";

        images[31] = "Dier";
        copyRights[31] = "Laura Tamm - flickr.com";

        images[32] = "Quaresma";
        copyRights[32] = "Fotoberg - Wikipedia.org";

        images[33] = "Lloris";
        copyRights[33] = "Viktor Melnyk - Football.ua";

        images[34] = "Ramos";
        copyRights[34] = "Артём Лесной - Football.ua";

        images[35] = "Fabregas";
        copyRights[35] = "pitchside_lens - flickr.com";

        images[36] = "Smalling";
        copyRights[36] = "bluefan_photos - flickr.com";

        images[37] = "Boateng";
        copyRights[37] = "Ярослав Ткач - Football.ua";

        images[38] = "Xhaka";
        copyRights[38] = "Claire Dumont - Wikipedia.org";

        images[39] = "Moutinho";
        copyRights[39] = "Claire Dumont - Wikipedia.org";

        images[40] = "Ter Stegen";
        copyRights[40] = "Julien Marchetti - Wikipedia.org";

        images[41] = "Rami";
        copyRights[41] = "Viktor Melnyk - Football.ua";

        images[42] = "davis";
        copyRights[42] = "Кравцов Глеб - soccer.ru";

        images[43] = "Rooney";
        copyRights[43] = "Сергей Ветров – soccer.ru";

        images[44] = "el shaarawy";
        copyRights[44] = "Julien Marchetti - Wikipedia.org";

        images[45] = "Gunnarsson";
        copyRights[45] = "Ned Farrow - flickr.com";

        images[46] = "Stepanenko";
        copyRights[46] = "Микита Сорокін - Football.ua";

        images[47] = "Hamsik";
        copyRights[47] = "Марина Зорина -  soccer.ru";

        images[48] = "Aduriz";
        copyRights[48] = "matchday_shots - flickr.com";

        images[49] = "Mandanda";
        copyRights[49] = "Quillmark - Wikipedia.org";

        images[50] = "Strinic";
        copyRights[50] = "Віктор Мельник - Football.ua";

        images[51] = "Alderweireld";
        copyRights[51] = "Ilse Verbeek - flickr.com";

        images[52] = "Morata";
        copyRights[52] = "Matías Ferro - Wikipedia.org";

        images[53] = "milik";
        copyRights[53] = "Piotr Zielak - flickr.com";

        images[54] = "Alli";
        copyRights[54] = "pitchside_lens - flickr.com";

        images[55] = "Courtois";
        copyRights[55] = "Colin Ashby - City Frames - Wikipedia.org";

        images[56] = "Schweinsteiger";
        copyRights[56] = "Dieter Kaltmann - Wikipedia.org";

        images[57] = "Griezmann";
        copyRights[57] = "Vikram Desai - flickr.com";

        images[58] = "Stones";
        copyRights[58] = "Lianphoto - Wikipedia.org";

        images[59] = "Khedira";
        copyRights[59] = "Fotoberg - Wikipedia.org";

        images[60] = "Azpilicueta";
        copyRights[60] = "Nikita Sorokin - flickr.com";

        images[61] = "Florenzi";
        copyRights[61] = "Reinhart - Wikipedia.org";

        images[62] = "Szalai";
        copyRights[62] = "Kicker1987 - Wikipedia.org";

        images[63] = "Barkley";
        copyRights[63] = "Lianphoto - Wikipedia.org";

        images[64] = "Kante";
        copyRights[64] = "Frame42 – Wikipedia.org";

        images[65] = "Berg";
        copyRights[65] = "Nordlicht - Wikipedia.org";

        images[66] = "Mertens";
        copyRights[66] = "Lars Engdahl - flickr.com";

        images[67] = "Coleman";
        copyRights[67] = "Lianphoto - Wikipedia.org";

        images[68] = "De gea";
        copyRights[68] = "olavmyhre - flickr.com";

        images[69] = "De Sciglio";
        copyRights[69] = "Julien Marchetti - Wikipedia.org";

        images[70] = "Dzyuba";
        copyRights[70] = "Егор Лавров - soccer.ru";

        images[71] = "Payet";
        copyRights[71] = "Tinbox22 - Wikipedia.org";

        images[72] = "Kroos";
        copyRights[72] = "Tobias Wendell - Wikipedia.org";

        images[73] = "Barzagli";
        copyRights[73] = "Юрий Гончар - Football.ua";

        images[74] = "Fuchs";
        copyRights[74] = "Fotoberg - Wikipedia.org";

        images[75] = "Williams";
        copyRights[75] = "Stefan Ivanovski - Wikipedia.org";

        images[76] = "Mustafi";
        copyRights[76] = "Аркадий Панин - fc-zenit.ru";

        images[77] = "Blaszczykowski";
        copyRights[77] = "Tomasz Wilk - Wikipedia.org";

        images[78] = "Witsel";
        copyRights[78] = "Аркадий Панин - fc-zenit.ru";

        images[79] = "Busquets";
        copyRights[79] = "Роман Гриценко - Football.ua";

        images[80] = "Sagna";
        copyRights[80] = "Gavin Hollis - flickr.com";

        images[81] = "Corluka";
        copyRights[81] = "Claire Dumont - Wikipedia.org";

        images[82] = "sapunaru";
        copyRights[82] = "Olga Reznik - soccer.ru";

        images[83] = "Vazquez";
        copyRights[83] = "Diego Salcedo - CC-BY-SA";

        images[84] = "Alba";
        copyRights[84] = "Артём Лесной - Football.ua";

        images[85] = "Lichtsteiner";
        copyRights[85] = "Fotoberg - Wikipedia.org";

        images[86] = "sigurdsson";
        copyRights[86] = "Marek Sobczyk - Wikipedia.org";

        images[87] = "Carvalho";
        copyRights[87] = "Зуев Борис - soccer.ru";

        images[88] = "Lukaku";
        copyRights[88] = "toffeecam - flickr.com";

        images[89] = "Gera";
        copyRights[89] = "Lianphoto - Wikipedia.org";

        images[90] = "motta";
        copyRights[90] = "Pixelnord - Wikipedia.org";

        images[91] = "Gotze";
        copyRights[91] = "Bramble12 - Wikipedia.org";

        images[92] = "Pelle";
        copyRights[92] = "Alpenblick - Wikipedia.org";

        images[93] = "Weiss";
        copyRights[93] = "Hamish Crane - flickr.com";

        images[94] = "Behrami";
        copyRights[94] = "Fotoberg - Wikipedia.org";

        images[95] = "Konoplyanka";
        copyRights[95] = "Ярослав Ткач - Football.ua";

        // Index 96 is 8 * 12, the first entry of pack 9.
        images[96] = "Kucher";
        copyRights[96] = "Литвин Тарас - soccer.ru";

        images[97] = "Patricio";
        copyRights[97] = "Anton Belov - Football.ua";

        images[98] = "Ledley";
        copyRights[98] = "Fergus - flickr.com";

        images[99] = "Cahill";
        copyRights[99] = "bluefan_photos - flickr.com";

        images[100] = "Schurrle";
        copyRights[100] = "Fotoberg - Wikipedia.org";

        images[101] = "Davies";
        copyRights[101] = "Oliver Thorne - flickr.com";

        images[102] = "Silva";
        copyRights[102] = "Артём Лесной - Football.ua";

        images[103] = "Evra";
        copyRights[103] = "Viktor Melnyk - Football.ua";

        images[104] = "Srna";
        copyRights[104] = "Claire Dumont - Wikipedia.org";

        images[105] = "lukaku";
        copyRights[105] = "Mr.Quill - Wikipedia.org";

        images[106] = "Vermaelen";
        copyRights[106] = "Роман Гриценко - Football.ua";

        images[107] = "Parolo";
        copyRights[107] = "Julien Marchetti - Wikipedia.org";

        images[108] = "Giaccherini";
        copyRights[108] = "Stefan Ivanovski - Wikipedia.org";

        images[109] = "mario";
        copyRights[109] = "Анна Светлова - soccer.ru";

        images[110] = "Turan";
        copyRights[110] = "Fotoberg - Wikipedia.org";

        images[111] = "Giroud";
        copyRights[111] = "pitchside_lens - flickr.com";

        images[112] = "Chiriches";
        copyRights[112] = "Bernd Albrecht - Wikipedia.org";

        images[113] = "Kokorin";
        copyRights[113] = "Аркадий Панин - fc-zenit.ru";

        images[114] = "nainggolan";
        copyRights[114] = "Сергей Ветров - soccer.ru";

        images[115] = "kovacic";
        copyRights[115] = "Giulia M. - Wikipedia.org";

        images[116] = "Sturridge";
        copyRights[116] = "Craig Pollard - flickr.com";

        images[117] = "Necid";
        copyRights[117] = "Quillmark - Wikipedia.org";

        images[118] = "Thiago";
        copyRights[118] = "Виктор Мельник - Football.ua";

        images[119] = "Krychowiak";
        copyRights[119] = "Tomasz Wilk - picasaweb.google.com";

        images[120] = "Alaba";
        copyRights[120] = "Fotoberg - Wikipedia.org";

        images[121] = "rosicky";
        copyRights[121] = "Gavin Hollis - flickr.com";

        images[122] = "Howedes";
        copyRights[122] = "Tobias Wendell - Wikipedia.org";

        images[123] = "Allen";
        copyRights[123] = "Nia Gwynne - flickr.com";

        images[124] = "Koscielny";
        copyRights[124] = "Lianphoto - Wikipedia.org";

        images[125] = "Chiellini";
        copyRights[125] = "Виктор Мельник - Football.ua";

        images[126] = "Long";
        copyRights[126] = "Tobias Wendell - Wikipedia.org";

        images[127] = "Arnautovic";
        copyRights[127] = "Tobias Wendell - Wikipedia.org";

        images[128] = "Mcauley";
        copyRights[128] = "Trevor Ashdown - flickr.com";

        images[129] = "Fonte";
        copyRights[129] = "Alpenblick - Wikipedia.org";

        images[130] = "Milner";
        copyRights[130] = "Marcus Bright - flickr.com";

        images[131] = "cedric";
        copyRights[131] = "Сергей Ветров - soccer.ru";

        images[132] = "Bonucci";
        copyRights[132] = "Julien Marchetti - Wikipedia.org";

        images[133] = "Origi";
        copyRights[133] = "Kevin Marsh - flickr.com";

        images[134] = "Sterling";
        copyRights[134] = "Stefan Ivanovski - Wikipedia.org";

        images[135] = "Draxler";
        copyRights[135] = "Felix Norden - flickr.com";

        images[136] = "Pedro";
        copyRights[136] = "bluefan_photos - flickr.com";

        images[137] = "Isaksson";
        copyRights[137] = "Anton Belov - Football.ua";

        images[138] = "Pyatov";
        copyRights[138] = "Роман Гриценко - Football.ua";

        images[139] = "Mangala";
        copyRights[139] = "Ветров Сергей - soccer.ru";

        images[140] = "sanches";
        copyRights[140] = "Егор Лавров - soccer.ru";

        images[141] = "Mehmedi";
        copyRights[141] = "Антон Белов - Football.ua";

        images[142] = "Skrtel";
        copyRights[142] = "bluefan_photos - flickr.com";

        images[143] = "Hart";
        copyRights[143] = "Ветров Сергей - Soccer.ru";

        images[144] = "Immobile";
        copyRights[144] = "Julien Marchetti - Wikipedia.org";

        images[145] = "Ramsey";
        copyRights[145] = "Lianphoto - Wikipedia.org";

        images[146] = "Yarmolenko";
        copyRights[146] = "Віктор Мельник - Football.ua	";

        images[147] = "Inan";
        copyRights[147] = "Fotoberg - Wikipedia.org";

        images[148] = "Vardy";
        copyRights[148] = "Zuvek - Wikipedia.org";

        images[149] = "Martial";
        copyRights[149] = "Tranquilo - Wikipedia.org";

        images[150] = "Vieirinha";
        copyRights[150] = "Zwaan31 - Wikipedia.org";

        images[151] = "Nolito";
        copyRights[151] = "Remolino - Wikipedia.org";

        images[152] = "Weigl";
        copyRights[152] = "Dieter Kaltmann - Wikipedia.org";

        images[153] = "Perisic";
        copyRights[153] = "Schnappfix - Wikipedia.org";

        images[154] = "Carvalho";
        copyRights[154] = "Ribeira-Foto - Wikipedia.org";

        images[155] = "Piszczek";
        copyRights[155] = "Lukas Steinfeld - flickr.com";

        images[156] = "Brady";
        copyRights[156] = "Tobias Wendell - Wikipedia.org";

        images[157] = "Insigne";
        copyRights[157] = "Julien Marchetti - Wikipedia.org";

        images[158] = "Djourou";
        copyRights[158] = "Fotoberg - Wikipedia.org";

        images[159] = "Brozovic";
        copyRights[159] = "Вера Орлова - soccer.ru";

        images[160] = "Dzemaili";
        copyRights[160] = "Kartalfoto - Wikipedia.org";

        images[161] = "clyne";
        copyRights[161] = "Gavin Hollis - flickr.com";

        images[162] = "Sane";
        copyRights[162] = "Lukas Steinfeld - flickr.com";

        images[163] = "Durica";
        copyRights[163] = "Анна Светлова - soccer.ru";

        images[164] = "Schar";
        copyRights[164] = "Fotoberg - Wikipedia.org";

        images[165] = "Eliseu";
        copyRights[165] = "Аркадий Панин - fc-zenit.ru";

        images[166] = "Shirokov";
        copyRights[166] = "Глеб Кравцов - soccer.ru";

        images[167] = "Fabianski";
        copyRights[167] = "Tomasz Wilk - picasaweb.google.com";

        images[168] = "Akinfeev";
        copyRights[168] = "Марина Зорина - soccer.ru";

        images[169] = "Gomez";
        copyRights[169] = "Fotoberg - Wikipedia.org";

        images[170] = "Yilmaz";
        copyRights[170] = "AntalyasporFC - Wikipedia.org";

        images[171] = "arnason";
        copyRights[171] = "Lianphoto - Wikipedia.org";

        images[172] = "Rodriguez";
        copyRights[172] = "Lumenfox95 - Wikipedia.org";

        images[173] = "Shaqiri";
        copyRights[173] = "Fotoberg - Wikipedia.org";

        images[174] = "McCarthy";
        copyRights[174] = "Lianphoto";

        images[175] = "Darmian";
        copyRights[175] = "aaaaaaaaa";

        images[176] = "Yilmaz";
        copyRights[176] = "Julien Marchetti - Wikipedia.org";

        images[177] = "Gignac";
        copyRights[177] = "Julien Marchetti - Wikipedia.org";

        images[178] = "Vertonghen";
        copyRights[178] = "Резник Ольга - soccer.ru";

        // Index 179 is the last slot: pack 15, position 11, since 11 + (15 - 1) * 12 = 179.
        images[179] = "Kallstrom";
        copyRights[179] = "Ветров Сергей - soccer.ru";


        // The key is checked rather than always rebuilt, so once saved the puzzles persist across
        // launches. Later edits to images do not reach them while the MarvelHeroes key exists.
        if (!PlayerPrefs.HasKey("MarvelHeroes"))
        {
			// Built in full before saving, so the stored array has exactly arraysLength entries,
			// one per image index.
			string[] heroes = new string[arraysLength];
            for(int i=0;i< arraysLength; i++)
            {
				// Strips every run of whitespace and upper-cases, so "De Rossi" becomes DEROSSI
				// and "el shaarawy" becomes ELSHAARAWY. ToUpper with no argument follows the
				// current culture's casing rules.
				heroes[i] = System.Text.RegularExpressions.Regex.Replace(images[i], @"\s+", string.Empty).ToUpper();
				// Starts at the current length, so DEROSSI (7 letters) gets 7 random letters to
				// reach 14. A name already 14 or longer skips the loop and keeps its full length.
				for (int k=heroes[i].Length; k<lettersLength;k++)
				{
					heroes[i] += GenerateRandomLetter();
				}

				// Shuffles the real and padding letters together, so the answer's letters are not
				// left in order at the front of the string.
				heroes[i] = new string(Randomize(heroes[i].ToCharArray()));
			}

			// Saved as one string array under MarvelHeroes; entry i of it corresponds to
			// images[i].
			PlayerPrefsX.SetStringArray("MarvelHeroes", heroes);
			// Writes PlayerPrefs to disk now instead of waiting for the application to quit, so
			// the generated set is kept even if the app stops without a normal quit.
			PlayerPrefs.Save();
		}
		
	}

	/// <summary>
	/// Returns a new array holding the elements of source in random order. Source is left untouched
	/// because the work is done on a List copy. Each pass draws one element from the unpicked
	/// prefix copyList[0..cnt-1], and an empty source returns an empty array.
	/// </summary>
	public static T[] Randomize<T>(T[] source)
	{
		System.Collections.Generic.List<T> retList = new System.Collections.Generic.List<T>();
		System.Collections.Generic.List<T> copyList = new System.Collections.Generic.List<T>(source);
		int index = 0;
		// cnt is the size of the unpicked prefix and shrinks by one per pass. Example with ABC:
		// cnt 3 picks index 1, adds B and copies C over it, giving A C C. cnt 2 then picks only
		// between A and C, and the stale C at the end is never reached again.
		for(int cnt=copyList.Count;cnt > 0; cnt--)
		{
			// Pick a random member of source.
			index = Random.Range(0, cnt);
			// Put it in return list.
			retList.Add(copyList[index]);
			// Remove chosen member of source.
			// Note that this removal will not affect
			// the validity of Random.Range because it's based
			// on cnt, not source.Length
			copyList[index] = copyList[cnt-1];
        }
        // Every element is added exactly once, so the result has the same length and contents as
        // source.
        return retList.ToArray();
	}

	/// <summary>
	/// Returns one upper-case letter A–Z as a string. Random.Range with int arguments excludes the
	/// upper bound, so indices 0..25 are drawn and each letter has an equal chance. Being an
	/// instance method, it is called from Awake rather than from static code.
	/// </summary>
	public string GenerateRandomLetter()
    {
        string charset = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        return charset[Random.Range(0, charset.Length)].ToString();
    }
}
