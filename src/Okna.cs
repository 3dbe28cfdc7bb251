/*
 * The game's pop-up windows, one at a time, under Master.AnchorCenter. OknoTemp is the open
 * window (null when none) and SkasujOkno closes it. A window is a label with its text from
 * ObiektyManager.Teksty and buttons: child objects whose OnClick does the action. The cloud
 * conflict is asked through the system alert, whose answer Android handles.
 */
using UnityEngine;

public class Okna : MonoBehaviour {

	/// <summary>
	/// The open window, set by NoweOkno and cleared by SkasujOkno; because NoweOkno closes it
	/// first, at most one window made here exists at a time.
	/// </summary>
	public GameObject OknoTemp;

	/// <summary>
	/// The index in this array is the language number handed to ChangeLanguage: the button Jezyk1
	/// shows "Polski" and passes 1.
	/// </summary>
	static readonly string[] Jezyki = { "English", "Polski", "Deutsch", "Español", "Français", "繁體中文", "简体中文" };

	public void SkasujOkno ()
	{
		if (OknoTemp != null)
			Destroy(OknoTemp);
		// Cleared even after Destroy, since Unity removes the object only at the end of the frame
		// and the field must read as "no window" at once.
		OknoTemp = null;
	}

	public void OknoLanguafe ()
	{
		GameObject Okno = NoweOkno("OknoLanguage", ObiektyManager.instance.Teksty[18]);
		for (int i = 0; i < Jezyki.Length; i++)
		{
			// A fresh copy for each pass: the lambda would otherwise capture the single loop
			// variable i, and every button would pass 7 once the loop has ended.
			int Jezyk = i;
			Przycisk(Okno, "Jezyk" + i, Jezyki[i], () => {
				BtnLanguage.instance.ChangeLanguage(Jezyk);
				SkasujOkno();
			});
		}
	}

	public void OknoZaMaloKasy ()
	{
		BrakKasy();
	}

	public void BrakKasyPodczGry ()
	{
		BrakKasy();
	}

	void BrakKasy ()
	{
		GameObject Okno = NoweOkno("OknoBrakKasy", ObiektyManager.instance.Teksty[135] + "\n" + ObiektyManager.instance.Teksty[136]);
		Przycisk(Okno, "BtnOk", ObiektyManager.instance.Teksty[40], SkasujOkno);
	}

	public void OtworzCloudOkno ()
	{
		CloudOkno();
	}

	public void OtworzCloudOknoPodczGry ()
	{
		CloudOkno();
	}

	void CloudOkno ()
	{
		DataCR Dane = DataCR.instance;
		NoweOkno("OknoCloud", Dane.Mesage + "\n" + Dane.CloudMesage + "\n" + Dane.LocalMesage);
		// The same text goes to the window and to the system alert, whose buttons are Teksty[158]
		// and Teksty[157]; the window gets no button of its own, so it stays until another window
		// replaces it.
		EtceteraAndroid.showAlert(ObiektyManager.instance.Teksty[148], Dane.Mesage + "\n" + Dane.CloudMesage + "\n" + Dane.LocalMesage,
			ObiektyManager.instance.Teksty[158], ObiektyManager.instance.Teksty[157]);
	}

	public void OtworzOknoExit ()
	{
		GameObject Okno = NoweOkno("OknoExit", ObiektyManager.instance.Teksty[22]);
		Przycisk(Okno, "BtnTak", ObiektyManager.instance.Teksty[23], Application.Quit);
		Przycisk(Okno, "BtnNie", ObiektyManager.instance.Teksty[24], SkasujOkno);
	}

	GameObject NoweOkno (string Nazwa, string Tekst)
	{
		SkasujOkno();
		OknoTemp = new GameObject(Nazwa);
		OknoTemp.transform.parent = Master.instance.AnchorCenter;
		OknoTemp.transform.localPosition = Vector3.zero;
		OknoTemp.transform.localScale = Vector3.one;
		Napis(OknoTemp.transform, "Tekst", Tekst);
		return OknoTemp;
	}

	void Przycisk (GameObject Okno, string Nazwa, string Tekst, System.Action Akcja)
	{
		// A button is a label that also carries a BtnOkna, which runs Akcja when the label is
		// clicked.
		Napis(Okno.transform, Nazwa, Tekst).AddComponent<BtnOkna>().Akcja = Akcja;
	}

	GameObject Napis (Transform Rodzic, string Nazwa, string Tekst)
	{
		GameObject Obj = new GameObject(Nazwa);
		Obj.transform.parent = Rodzic;
		Obj.transform.localPosition = Vector3.zero;
		Obj.transform.localScale = Vector3.one;
		UILabel Label = Obj.AddComponent<UILabel>();
		Label.bitmapFont = ObiektyManager.instance.WybranyFont;
		Label.text = Tekst;
		return Obj;
	}
}

public class BtnOkna : MonoBehaviour {

	public System.Action Akcja;

	void OnClick ()
	{
		Akcja();
	}
}
