/*
 * Translates fixed English interface texts into Spanish, Portuguese or Russian. SetLanguage picks
 * a column from a language name, and GetText looks the English text up in a table whose entries
 * hold one translation per language. The chosen language is static state shared by every caller,
 * and it stays until SetLanguage is called again. A lookup needs the exact English text, so
 * wording, case, punctuation and even the curly apostrophe in the Seven's World greeting must
 * match a key character for character.
 */
using System.Collections.Generic;

/// <summary>
/// The English text is the key. A text with no entry here comes back unchanged, and so does every
/// text while the language is English or any language other than Spanish, Portuguese or Russian.
/// </summary>
public static class LocalizationText
{
	// -1 is English; otherwise the index into each array of translations below.
	static int languageIndex = -1;

	// Each array holds the Spanish, Portuguese and Russian text, in that order.
	static Dictionary<string, string[]> texts = new Dictionary<string, string[]> {
		{ "All Right !! Congratulations !!", new string[] {
			"¡¡Muy bien!! ¡¡Felicidades!!",
			"Muito bem!! Parabéns!!",
			"Отлично!! Поздравляем!!" } },
		{ "Choose how many bubbles there will be for each Level!", new string[] {
			"¡Elige cuántas burbujas habrá en cada nivel!",
			"Escolha quantas bolhas haverá em cada nível!",
			"Выберите, сколько пузырей будет на каждом уровне!" } },
		{ "Coins", new string[] {
			"Monedas",
			"Moedas",
			"Монеты" } },
		{ "Continue to play to get more points and stay on top!", new string[] {
			"¡Sigue jugando para ganar más puntos y seguir en lo más alto!",
			"Continue jogando para ganhar mais pontos e ficar no topo!",
			"Продолжайте играть, чтобы набрать больше очков и остаться на вершине!" } },
		{ "Earn as many stars as possible to stay on top on Leaderboard!", new string[] {
			"¡Consigue todas las estrellas que puedas para seguir en lo más alto de la clasificación!",
			"Ganhe o máximo de estrelas possível para ficar no topo do ranking!",
			"Зарабатывайте как можно больше звёзд, чтобы оставаться на вершине таблицы лидеров!" } },
		{ "Good Job", new string[] {
			"Buen trabajo",
			"Bom trabalho",
			"Хорошая работа" } },
		{ "Here you can design your own sets of levels!", new string[] {
			"¡Aquí puedes diseñar tus propios conjuntos de niveles!",
			"Aqui você pode criar seus próprios conjuntos de níveis!",
			"Здесь вы можете создать свои собственные наборы уровней!" } },
		{ "In this mode, instead of stars, you will have coins to level up and points to be ranked on Leaderboard!", new string[] {
			"¡En este modo, en lugar de estrellas, tendrás monedas para subir de nivel y puntos para la clasificación!",
			"Neste modo, em vez de estrelas, você terá moedas para subir de nível e pontos para entrar no ranking!",
			"В этом режиме вместо звёзд у вас будут монеты для перехода на новый уровень и очки для места в таблице лидеров!" } },
		{ "Level", new string[] {
			"Nivel",
			"Nível",
			"Уровень" } },
		{ "Perfect", new string[] {
			"Perfecto",
			"Perfeito",
			"Идеально" } },
		{ "Points", new string[] {
			"Puntos",
			"Pontos",
			"Очки" } },
		{ "Time is over!", new string[] {
			"¡Se acabó el tiempo!",
			"O tempo acabou!",
			"Время вышло!" } },
		{ "Trials", new string[] {
			"Intentos",
			"Tentativas",
			"Попытки" } },
		{ "Welcome to my Seven’s World!", new string[] {
			"¡Bienvenido a mi mundo de los Sietes!",
			"Bem-vindo ao meu mundo dos Setes!",
			"Добро пожаловать в мой мир семёрок!" } },
		{ "Wow, Sometimes gold or extra time bubbles appear! They're NOT mandatory but they give extras!", new string[] {
			"¡Vaya, a veces aparecen burbujas de oro o de tiempo extra! ¡NO son obligatorias, pero dan extras!",
			"Uau, às vezes aparecem bolhas de ouro ou de tempo extra! Elas NÃO são obrigatórias, mas dão bônus!",
			"Ого, иногда появляются золотые пузыри или пузыри с дополнительным временем! Они НЕ обязательны, но дают бонусы!" } },
		{ "You have 1 attempt.", new string[] {
			"Te queda 1 intento.",
			"Resta 1 tentativa.",
			"Осталась 1 попытка." } },
		{ "You have 2 attempts.", new string[] {
			"Te quedan 2 intentos.",
			"Restam 2 tentativas.",
			"Осталось 2 попытки." } },
		{ "You have just unlocked the next level !", new string[] {
			"¡Acabas de desbloquear el siguiente nivel!",
			"Você acabou de desbloquear o próximo nível!",
			"Вы только что открыли следующий уровень!" } },
		{ "You lose", new string[] {
			"Has perdido",
			"Você perdeu",
			"Вы проиграли" } },
		{ "You made a mistake", new string[] {
			"Te has equivocado",
			"Você errou",
			"Вы ошиблись" } },
		{ "did you see it? Some bubbles may completely disappear in this mode! So watch out!", new string[] {
			"¿Lo has visto? ¡Algunas burbujas pueden desaparecer por completo en este modo! ¡Así que atento!",
			"Você viu? Algumas bolhas podem desaparecer completamente neste modo! Então fique atento!",
			"Видели? В этом режиме некоторые пузыри могут полностью исчезнуть! Так что будьте внимательны!" } },
		{ "whenever you are ready, please click on this button!", new string[] {
			"¡Cuando estés listo, pulsa este botón!",
			"Quando estiver pronto, toque neste botão!",
			"Когда будете готовы, нажмите на эту кнопку!" } }
	};

	/// <summary>
	/// Only these exact, case-sensitive names select a translation. "Spanish" gives 0, while
	/// "spanish" or an empty string gives English.
	/// </summary>
	public static void SetLanguage (string language)
	{
		switch (language) {
		case "Spanish":
			languageIndex = 0;
			break;
		case "Portuguese":
			languageIndex = 1;
			break;
		case "Russian":
			languageIndex = 2;
			break;
		// Any other name, French included, resets the language to English, so a translation chosen
		// earlier does not linger.
		default:
			languageIndex = -1;
			break;
		}
	}

	/// <summary>
	/// Returns the translation for the current language, or the text itself when there is none. For
	/// example, after SetLanguage("Portuguese"), "Coins" gives "Moedas" and "Score" gives "Score".
	/// </summary>
	public static string GetText (string text)
	{
		string[] translations;
		// The language is checked first, so in English no lookup is made and a null text comes
		// back as null. In any other language, a null text makes TryGetValue throw
		// ArgumentNullException.
		if (languageIndex >= 0 && texts.TryGetValue (text, out translations)) {
			// Every entry holds exactly three texts, so any index SetLanguage sets is in range. A
			// new entry must keep the Spanish, Portuguese, Russian order.
			return translations [languageIndex];
		}
		// Sentences with a number match only as a whole: "You have 3 attempts." has no entry and
		// comes back in English.
		return text;
	}
}
