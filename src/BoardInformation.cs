/*
 * Runs the information board: it slides the board on or off screen, asks for a pause around that,
 * and fills the board's text, sprite and price fields for a chosen enemy or firecracker. Button
 * scripts reach it through the static instan and call ShowInforTextEnemy or
 * ShowInforTextFireCracker. Those methods store the highlighted label in
 * GameData.tex_ObjChoosedInfor before SetColorChooseTex recolors the list. The firecracker view
 * also calls SetSpriteRendererUplevel, which moves the selection marker and shows the next upgrade
 * price from GetPriceFC.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class BoardInformation : MonoBehaviour
{
	public static BoardInformation instan;

	public GameObject objChooseEnemy;
	public Transform obj_BtnChooseEnemy1;
	[SerializeField]
	private SpriteRenderer sr_InforUpdate;
	[SerializeField]
	private TextMesh textGcoin;
	[SerializeField]
	private Transform tra_ParentBtnInfoFC;
	[SerializeField]
	private ChoseItem chooseItemScript;
	public AudioClip clip_ClickDown;

	public TextSetColor tex_EFC;
	[SerializeField]
	private SpriteEnemy sp_Enemy;
	[SerializeField]
	private List<Sprite> lis_SprLevelFC;
	[SerializeField]
	private TextEnemyFirecracker texInforEnemy;
	[SerializeField]
	private List<TextEnemyFirecracker> lis_TexInforFirecracker;
	[SerializeField]
    private MoveLeftToOnOff board;
	public static readonly string typePuse = "ShowInformation";

	private void Awake()
	{
		// Only the first instance to wake becomes instan; later ones stay alive but are never
		// reached through it.
		if (instan == null)
		{
			instan = this;
		}
	}

	public void ShowInforTextEnemy(InformationEnemy infor)
	{
		chooseItemScript.OffItem();
		// Indexes are 1-based, so enemy 1 reads list slot 0. The chosen label must be stored
		// before SetColorChooseTex runs, because that call whitens it.
		GameData.tex_ObjChoosedInfor = tex_EFC.lis_TexNameEnemy[infor.index - 1];
		SetColorChooseTex(tex_EFC.lis_TexNameEnemy);
		sp_Enemy.sr_InfoEnemy.sprite = sp_Enemy.lis_SpriteEnemy[infor.index - 1];
		texInforEnemy.tex1.text = string.Empty + infor.name;
		texInforEnemy.tex2.text = "Health: " + infor.heart;
		texInforEnemy.tex3.text = "Speed Move: " + infor.speedMove;
		texInforEnemy.tex4.text = "Burned blood loss: " + infor.timeBurn + "/s"; // 1/s === 1 tym giay
	}

	public void ShowInforTextFireCracker(string nameFC, int indexFC)
	{
		chooseItemScript.OffItem();
		GameData.tex_ObjChoosedInfor = tex_EFC.lis_TexNameFC[indexFC - 1];
		SetColorChooseTex(tex_EFC.lis_TexNameFC);
        InformationFireCracker iFC = SetInformation.getInforFC(indexFC);
		lis_TexInforFirecracker[0].tex1.text = iFC.name;
		float levelMultile = GameData.GetLevelMultileFC(indexFC);

		for (int i = 0; i < lis_TexInforFirecracker.Count; i++)
		{
			// Stats are stored scaled by 100: a range of 250 at multiplier 1.2 rounds to 300 and
			// shows as 3. Each text row reads the stat entry with the same index, so every stat
			// list needs at least as many entries as there are rows.
			lis_TexInforFirecracker[i].tex2.text = string.Empty + Math.Round((iFC.lis_Ranger[i] * levelMultile)) / 100; // round in 2 number
			lis_TexInforFirecracker[i].tex3.text = string.Empty + Math.Round((iFC.lis_Damage[i] * levelMultile * GameData.GetMultileDamage(indexFC))) / 100;
			lis_TexInforFirecracker[i].tex4.text = string.Empty + iFC.lis_SpeedGun[i] / 100f;
		}
		SetSpriteRendererUplevel(indexFC);
	}

	private void SetColorChooseTex(List<TMPro.TextMeshPro> lis_Tex)
	{
		foreach (TMPro.TextMeshPro Tex in lis_Tex)
		{
			Tex.color = tex_EFC.colorNotChoose;
		}
		if (GameData.tex_ObjChoosedInfor != null)
		{
			GameData.tex_ObjChoosedInfor.color = tex_EFC.colorWhite;
		}
	}

	public void SetSpriteRendererUplevel(int index)
	{
		sr_InforUpdate.sprite = lis_SprLevelFC[GameData.GetLevelIndex(index)];
		// The marker is placed on the button child for this firecracker (index 1 uses child 0) and
		// parented to it, so it stays with that button.
		objChooseEnemy.transform.position = tra_ParentBtnInfoFC.GetChild(index - 1).position;
		objChooseEnemy.transform.SetParent(tra_ParentBtnInfoFC.GetChild(index - 1));

		// Level indexes 0 to 3 show the cost of the next upgrade; 4 or above shows MAX.
		if (GameData.GetLevelIndex(index) < 4)
		{
			textGcoin.text = string.Empty + GetPriceFC(index).ToString();
		}
		else
		{
			textGcoin.text = "MAX";
		}
	}

	public int GetPriceFC(int indexFC)
	{
		SetPriceUpLevelFC priceFC = SetInformation.SetUpFC();

		int levelFC = GameData.GetLevelIndex(indexFC);

		switch (indexFC)
		{
			case 1:
				// Each price list is read at the current level index, so the value is the cost of
				// the next level: firecracker 3 at level 1 reads lis_GcoinFC3[1].
				return priceFC.lis_GcoinFC1[levelFC];
			case 2:
				return priceFC.lis_GcoinFC2[levelFC];
			case 3:
				return priceFC.lis_GcoinFC3[levelFC];
			case 4:
				return priceFC.lis_GcoinFC4[levelFC];
			case 5:
				return priceFC.lis_GcoinFC5[levelFC];
			case 6:
				return priceFC.lis_GcoinFC6[levelFC];
		}
		// Any index outside 1 to 6 returns 8888.
		return 8888;
	}

	public void OnOffBoardInfor(bool isOn)
	{
		if (isOn)
		{
			// A pause is requested only while time runs; a zero deltaTime means the game is
			// already stopped.
			if (Time.deltaTime != 0f)
			{
				ButtonGame.instan.PauseGame(typePuse);
			}
			StartCoroutine(MoveToPos(board.pos_On));
		}
		else
		{
			StartCoroutine(MoveToPos(board.pos_Off, () =>
			{
				// After the slide-out, PauseGame is called again only if time is still stopped.
				// The object is disabled last, once the coroutine has finished its work.
				if (Time.deltaTime == 0f)
				{
					ButtonGame.instan.PauseGame(typePuse);
				}
				gameObject.SetActive(false);
			}));
		}
	}

	private IEnumerator MoveToPos(Transform posTarget, Action callBack = null)
	{
		// Each frame covers speedMove of the remaining gap, with no deltaTime scaling, so the
		// slide also runs while paused. At 0.2, a gap of 10 becomes 8, then 6.4, and so on until
		// it is under 0.1. speedMove must be above 0 for the loop to end.
		while (Vector2.Distance(board.tra_ObjInfor.position, posTarget.position) > 0.1f)
		{
			board.tra_ObjInfor.position = Vector3.Lerp(board.tra_ObjInfor.position, posTarget.position, board.speedMove);
			yield return null;
		}
		yield return null;
		if (callBack != null)
		{
			callBack();
		}
	}
}
