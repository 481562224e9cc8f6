/*
 * Shows a random game-over picture with a matching caption. Each call to randoGO draws one of
 * sixteen indices, puts the sprite with that index into the image renderer, and writes the caption
 * for that index into the story text in the language stored under the "lang" preference. The
 * preference is read at the moment of the call, so a language change made later shows up only on
 * the next call. Start and Update are empty, so nothing on this screen changes until randoGO is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameOver : MonoBehaviour
{
		/// <summary>
		/// Renderer whose sprite is replaced on every randoGO call; it has to be assigned in the
		/// inspector before randoGO runs.
		/// </summary>
		public SpriteRenderer image;
		/// <summary>
		/// Caption target; it is only written when "lang" is 0, 1 or 2, so any other stored value
		/// leaves the previous caption in place.
		/// </summary>
		public Text story;
		public Text scoreRecent;
		public Text scoreBest;
		/// <summary>
		/// Sixteen pictures, go0 to go15, each chosen when goIndex has the same number; an
		/// unassigned slot leaves the renderer with no sprite when its index is drawn.
		/// </summary>
		public Sprite go0;
		public Sprite go1;
		public Sprite go2;
		public Sprite go3;
		public Sprite go4;
		public Sprite go5;
		public Sprite go6;
		public Sprite go7;
		public Sprite go8;
		public Sprite go9;
		public Sprite go10;
		public Sprite go11;
		public Sprite go12;
		public Sprite go13;
		public Sprite go14;
		public Sprite go15;
		/// <summary>
		/// Last drawn index, kept as a field but read only inside randoGO right after it is set.
		/// </summary>
		int goIndex;

		// Use this for initialization
		void Start ()
		{
	
		}

		/// <summary>
		/// Picks picture and caption in one pass: the index selects a branch, the branch sets the
		/// sprite, then reads "lang" to choose among three captions. Draws are independent, so the
		/// same picture can come up twice in a row.
		/// </summary>
		public void randoGO ()
		{

				// The integer overload of Random.Range excludes the upper bound, so this yields 0
				// to 15 and exactly one branch below runs; raising the bound to 17 without adding
				// a branch would leave the screen unchanged whenever 16 is drawn.
				goIndex = Random.Range (0, 16);
				if (goIndex == 0) {	
						// The sprite is set before the language check, so an unknown "lang" value
						// still changes the picture while the old caption stays.
						image.sprite = go0;
						// PlayerPrefs.GetInt returns 0 for a key that was never saved, so before
						// any language is picked the caption for 0 is shown, the value the
						// language screen stores for "ENG".
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "A venusian patrolman cryogenically preserved head in a small unmarked and interactive capsule";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								// 1 and 2 are the values the language screen stores for "SPA" and
								// "BRA".
								story.text = "Patrullero de Venus criogenicamente conservado en una pequeña cápsula interactiva";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Patrulheiro de Vênus criogenicamente preservado em uma pequena cápsula interativa";
						}
				} else if (goIndex == 1) {	
						image.sprite = go1;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "A dude who only can express his feelings with symphonic black metal played on an old ukulele";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Un tipo que solo puede expresar sus sentimientos con black metal sinfónico tocado en un viejo ukelele";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Um bro que se expressa apenas com black metal sinfônico tocado no seu velho ukulele";
						}
				} else if (goIndex == 2) {	
						image.sprite = go2;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "The one who can fix it";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Quien Decide";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Aquele que resolve";
						}
				} else if (goIndex == 3) {	
						image.sprite = go3;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "This is also an encounter... somehow";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Este es también un encuentro ... de alguna manera";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "De alguma forma isso também é um encontro";
						}
				} else if (goIndex == 4) {	
						image.sprite = go4;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "Being alone sometimes can be an encounter too";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Estar solo puede ser tambien una especie de encuentro";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Estar sozinho também é um tipo de encontro";
						}
				} else if (goIndex == 5) {	
						image.sprite = go5;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "A pumpkin situation";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Una situación de calabaza";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Um momento na moranga";
						}
				} else if (goIndex == 6) {	
						image.sprite = go6;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "Someone singing a song that I never liked";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Nunca me gusto esa canción";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Nunca gostei dessa música";
						}
				} else if (goIndex == 7) {	
						image.sprite = go7;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "A help from an unexpected friend";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "La ayuda de amigas inesperadas";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Ajuda de amigas inesperadas";
						}
				} else if (goIndex == 8) {	
						image.sprite = go8;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "Sometimes you can encounter pretty things even on...";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "A veces el de encontrar algo bueno, aún estando en la...";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Às vezes da pra achar algo bom mesmo estando na...";
						}
				} else if (goIndex == 9) {	
						image.sprite = go9;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "A shy lady who is trying her best to meet up friends";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Una señora tímida tratando de hacer nuevos amigos";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Uma senhorita tímida tentando fazer novos amigos";
						}
				} else if (goIndex == 10) {	
						image.sprite = go10;
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "A dreamer who wants to follow his father steps. This must be ok? Isn't?";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Un niño soñador que quiere seguir los pasos de su padre";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Um guri sonhador que quer seguir os passos de seu pai";
						}
				} else if (goIndex == 11) {	
						image.sprite = go11;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "The best place: where your friends are and the beer is cold";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "El mejor lugar: donde están tus amigos y la cerveza esta helada";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Melhor lugar: onde seus amigos estão e a cerveja tá gelada";
						}
				} else if (goIndex == 12) {	
						image.sprite = go12;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "A cow living just once. This is life";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Una vaca viviendo solo una vez. Es la vida";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Uma vaca que sabe que a vida é uma só";
						}
				} else if (goIndex == 13) {	
						image.sprite = go13;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "Something not perfect. But enough";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Algo que no és perfecto. Pero suficiente";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Não é perfeito... Mas já tá bom";
						}
				} else if (goIndex == 14) {	
						image.sprite = go14;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "If you don't want to miss the good stuff, wake up before the sun";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "Si no te quieres perder las cosas buenas, despertar antes que el sol";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Se não quer perder as coisas massas do dia, acorde antes do sol";
						}
				} else if (goIndex == 15) {			
						image.sprite = go15;	
						if (PlayerPrefs.GetInt ("lang") == 0) {
								story.text = "Seems to not care, but always a partner";
						} else if (PlayerPrefs.GetInt ("lang") == 1) {
								story.text = "No parece importarle. Pero siempre es compañero";
						} else if (PlayerPrefs.GetInt ("lang") == 2) {
								story.text = "Um companheiro que finge não se importar";
						}
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
