/*
 * Puts a loading background texture on this object's material according to the scene that is
 * loaded, once at Start. Each chapter stage scene maps to a numbered texture of one area, with
 * chapters 1 to 5 sharing textures with chapters 6 to 10 in the same order. The town and the
 * CrackOfTime scene have their own textures, and any other scene name gets the boss raid texture.
 * After the texture is set, the material's tint is changed and the object is stretched along x.
 */
using UnityEngine;

public class DHNameOfScene : MonoBehaviour
{
	private Transform m_transfom;
	private Material m_texMat;
	/// <summary>
	/// Reading renderer.material gives this renderer its own material instance, so swapping its
	/// texture leaves other objects that share the material unchanged. Both are cached before
	/// OnRoadText uses them.
	/// </summary>
	private void Start()
	{
		this.m_transfom = base.transform;
		this.m_texMat = base.renderer.material;
		this.OnRoadText();
	}
	private void Update()
	{
	}
	/// <summary>
	/// Matches the exact loaded scene name; a name that differs in any character falls to the
	/// default case.
	/// </summary>
	private void OnRoadText()
	{
		switch (Application.loadedLevelName)
		{
		// Matches only this name, including its trailing underscore.
		case "DHTown_":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("douglas_txt");
			break;

		// Chapters 1 and 6 use oldtown textures; stage n loads oldtown followed by n with no
		// separator, so DHChapter6_3 and DHChapter1_3 both load oldtown3.
		case "DHChapter6_1":
		case "DHChapter1_1":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown1");
			break;

		case "DHChapter6_2":
		case "DHChapter1_2":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown2");
			break;

		case "DHChapter6_3":
		case "DHChapter1_3":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown3");
			break;

		case "DHChapter6_4":
		case "DHChapter1_4":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown4");
			break;

		case "DHChapter6_5":
		case "DHChapter1_5":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown5");
			break;

		case "DHChapter6_6":
		case "DHChapter1_6":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown6");
			break;

		case "DHChapter6_7":
		case "DHChapter1_7":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown7");
			break;

		case "DHChapter6_8":
		case "DHChapter1_8":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown8");
			break;

		case "DHChapter6_9":
		case "DHChapter1_9":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown9");
			break;

		// Chapters 2 and 7 use catacomb textures named the same way, catacomb1 to catacomb9.
		case "DHChapter7_1":
		case "DHChapter2_1":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb1");
			break;

		case "DHChapter7_2":
		case "DHChapter2_2":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb2");
			break;

		case "DHChapter7_3":
		case "DHChapter2_3":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb3");
			break;

		case "DHChapter7_4":
		case "DHChapter2_4":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb4");
			break;

		case "DHChapter7_5":
		case "DHChapter2_5":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb5");
			break;

		case "DHChapter7_6":
		case "DHChapter2_6":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb6");
			break;

		case "DHChapter7_7":
		case "DHChapter2_7":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb7");
			break;

		case "DHChapter7_8":
		case "DHChapter2_8":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb8");
			break;

		case "DHChapter7_9":
		case "DHChapter2_9":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb9");
			break;

		// Chapters 3 and 8 use graveyard textures, whose names put an underscore before the stage
		// number, such as graveyard_4 for DHChapter3_4.
		case "DHChapter8_1":
		case "DHChapter3_1":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_1");
			break;

		case "DHChapter8_2":
		case "DHChapter3_2":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_2");
			break;

		case "DHChapter8_3":
		case "DHChapter3_3":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_3");
			break;

		case "DHChapter8_4":
		case "DHChapter3_4":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_4");
			break;

		case "DHChapter8_5":
		case "DHChapter3_5":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_5");
			break;

		case "DHChapter8_6":
		case "DHChapter3_6":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_6");
			break;

		case "DHChapter8_7":
		case "DHChapter3_7":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_7");
			break;

		case "DHChapter8_8":
		case "DHChapter3_8":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_8");
			break;

		case "DHChapter8_9":
		case "DHChapter3_9":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_9");
			break;

		// Chapters 4 and 9 use wasteland_1 to wasteland_9, also with the underscore.
		case "DHChapter9_1":
		case "DHChapter4_1":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_1");
			break;

		case "DHChapter9_2":
		case "DHChapter4_2":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_2");
			break;

		case "DHChapter9_3":
		case "DHChapter4_3":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_3");
			break;

		case "DHChapter9_4":
		case "DHChapter4_4":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_4");
			break;

		case "DHChapter9_5":
		case "DHChapter4_5":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_5");
			break;

		case "DHChapter9_6":
		case "DHChapter4_6":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_6");
			break;

		case "DHChapter9_7":
		case "DHChapter4_7":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_7");
			break;

		case "DHChapter9_8":
		case "DHChapter4_8":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_8");
			break;

		case "DHChapter9_9":
		case "DHChapter4_9":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_9");
			break;

		// Chapters 5 and 10 use bloodcastle_1 to bloodcastle_9. Cases match whole names, so
		// DHChapter10_1 never matches a DHChapter1 case.
		case "DHChapter10_1":
		case "DHChapter5_1":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_1");
			break;

		case "DHChapter10_2":
		case "DHChapter5_2":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_2");
			break;

		case "DHChapter10_3":
		case "DHChapter5_3":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_3");
			break;

		case "DHChapter10_4":
		case "DHChapter5_4":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_4");
			break;

		case "DHChapter10_5":
		case "DHChapter5_5":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_5");
			break;

		case "DHChapter10_6":
		case "DHChapter5_6":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_6");
			break;

		case "DHChapter10_7":
		case "DHChapter5_7":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_7");
			break;

		case "DHChapter10_8":
		case "DHChapter5_8":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_8");
			break;

		case "DHChapter10_9":
		case "DHChapter5_9":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_9");
			break;

		// The CrackOfTime scene has its own texture instead of a stage one.
		case "CrackOfTime_Scene":
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("infinity_dungeon");
			break;

		// Every unlisted scene, including any chapter stage not named above, shows boss_raid.
		default:
			this.m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("boss_raid");
			break;
		}
		// The tint property is set to black with zero alpha on the same material instance; how
		// that shows depends on the shader.
		base.renderer.material.SetColor("_TintColor", new Color(0f, 0f, 0f, 0f));
		// Only the x scale changes, whatever texture was chosen; y and z stay at 1.
		this.m_transfom.localScale = new Vector3(10.31f, 1f, 1f);
	}
}
