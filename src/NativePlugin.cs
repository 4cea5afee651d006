/*
 * Forwards game requests for ads, launcher dialogs, score reporting and shop alerts to static
 * methods on three Java classes through Unity's Android bridge. Each public method passes a fixed
 * Java method name to one of three private helpers, one per Java class. Each helper opens the
 * class, makes a single static call, then disposes the handle. No state is kept between calls, and
 * ReportScore is the only method that passes an argument.
 */
using UnityEngine;
using System;

public class NativePlugin
{

	/// <summary>
	/// A new AndroidJavaClass is made on every call and disposed after it, so each call pays the
	/// lookup again; this only works on an Android player.
	/// </summary>
	private static void callAndroidAd(string method) { 
		using (AndroidJavaClass ns = new AndroidJavaClass ("jp.maru.android.nativecode.NativeCodeAD")) {
			// The Java class must have a static, parameterless method with exactly this name, or
			// Unity raises a Java exception at this point.
			ns.CallStatic (method);
		}
	}

	/* 広告：ダイナミック開始（看板） */
	public static void InitADynamic() { callAndroidAd("initADynamic"); }
	/* 広告：ダイナミック表示（看板） */
	public static void DisplayADynamic() { callAndroidAd("displayADynamic"); }

	/* 広告：アピール開始（看板） */
	public static void InitAst() { callAndroidAd("initAst"); }
	/* 広告：アピール表示（看板） */
	public static void DisplayAst() { callAndroidAd("displayAst"); }
	/* 広告：アピール表示を廃止＋遷移（看板） */
	public static void DisplayAstForResult() { callAndroidAd("displayAstForResult"); }
	/* 広告：アピール非表示（看板） */
	public static void NonDisplayAst() { callAndroidAd("nonDisplayAst"); }

	/* 広告：アプリ改善表示（看板） */
	public static void DisplayBead() { callAndroidAd("displayBead"); }
	
	/// <summary>
	/// Works like callAndroidAd but targets the launcher class. The using block disposes the class
	/// handle even if the call throws.
	/// </summary>
	private static void callAndroidLauncher(string method) { 
		using (AndroidJavaClass ns = new AndroidJavaClass ("jp.maru.android.nativecode.NativeCodeLauncher")) {
			ns.CallStatic (method);
		}
	}
	
	/// <summary>
	/// ReportScore's long is the same type as Int64, so it picks this overload and the score is
	/// passed to Java as a 64-bit long.
	/// </summary>
	private static void callAndroidLauncher(string method, Int64 arg) { 
		using (AndroidJavaClass ns = new AndroidJavaClass ("jp.maru.android.nativecode.NativeCodeLauncher")) {
			ns.CallStatic (method, arg);
		}
	}
	/* 評価促進ダイアログ表示 */
	public static void ShowReviewAlert() { callAndroidLauncher ("showReviewAlert"); }
	/* 協力ダイアログ表示 */
	public static void ShowMargeAppsAlert() { callAndroidLauncher ("showMargeAppsAlert"); }
	/* アプリ一覧表示 */
	public static void ShowApps() { callAndroidLauncher ("showApps"); }
	/* ランキング表示 */
	public static void ShowRankings() { callAndroidLauncher ("showRankings"); }
	/* ランキング登録 */
	public static void ReportScore(long score) { callAndroidLauncher ("reportScore", score); }

	/* 本日のおすすめプリロード */
	public static void PreloadAppNotifier() { callAndroidLauncher ("preloadAppNotifier"); }
	/* 本日のおすすめ表示 */
	public static void ShowAppNotifier() { callAndroidLauncher ("showAppNotifier"); }
	
	/// <summary>
	/// All five shop alert methods route through this helper and pass no arguments.
	/// </summary>
	private static void callAndroidShop(string method) { 
		using (AndroidJavaClass ns = new AndroidJavaClass ("jp.maru.android.nativecode.NativeCodeShop")) {
			ns.CallStatic (method);
		}
	}
	
	/* アラート：プレイヤーレベルアップ（獲得パラメータ：1種類) */
	public static void ShowAlertLevelUpProperty1() { callAndroidShop ("showAlertLevelUpProperty1"); }
	/* アラート：プレイヤーレベルアップ（獲得パラメータ：2種類) */
	public static void ShowAlertLevelUpProperty2() { callAndroidShop ("showAlertLevelUpProperty2"); }
	/* アラート：プレイヤーレベルアップ（獲得パラメータ：3種類) */
	public static void ShowAlertLevelUpProperty3() { callAndroidShop ("showAlertLevelUpProperty3"); }
	/* アラート：プレイヤーレベルが不足 */
	public static void ShowAlertErrorLevel() { callAndroidShop ("showAlertErrorLevel"); }
	/* アラート：消費コインの数が不足 */
	public static void ShowAlertErrorCoin() { callAndroidShop ("showAlertErrorCoin"); }
}
