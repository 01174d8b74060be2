/*
 * Fetches a text file and an image from a base URL typed into an input field, then shows the text
 * in a label and the image as a sprite, one page at a time. Start fills in a default base URL,
 * loads once, and makes the next button load again. Each load picks its file names from
 * currentPage and then advances it, so the pages cycle from 0 to 3 and back.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LoadBack : MonoBehaviour
{
    public InputField inputFieldURL;
    public Text txtLabel;
    public Text pagShow;
    public Image imgShow;
    public Button btnNext;
    /// <summary>
    /// Index of the page the next load fetches; each load moves it forward, whether or not the
    /// downloads succeed.
    /// </summary>
    public int currentPage;

    private void Start()
    {
        inputFieldURL.text = "https://github.com/pririrex/Ativ-PersistenciaBackend/blob/main/Ativ01";

        StartCoroutine(LoadTextAndImage());

        btnNext.onClick.AddListener(delegate
        {
            StartCoroutine(LoadTextAndImage());
        });
    }

    IEnumerator LoadTextAndImage()
    {
        string urlText = inputFieldURL.text;
        // Both URLs start from the same base; the switch appends a per-page file name and a query
        // asking for the raw content.
        string urlImage = inputFieldURL.text;

        if (string.IsNullOrEmpty(urlText))
        {
            txtLabel.text = "Digite uma URL";
            yield break;
        }

        txtLabel.text = "Carregando, aguarde... (Caso demore, verifique a URL)";

        // A value outside 0 to 3 matches no case, so both requests go to the bare base URL.
        switch (currentPage)
        {
            case 0:
                urlText += "/Texto0.txt?raw=true";
                urlImage += "/neymar0.png?raw=true";
                pagShow.text = "Página 1";
                break;
            case 1:
                urlText += "/Texto1.txt?raw=true";
                urlImage += "/neymar1.png?raw=true";
                pagShow.text = "Página 2";
                break;
            case 2:
                urlText += "/Texto2.txt?raw=true";
                urlImage += "/neymar2.png?raw=true";
                pagShow.text = "Página 3";
                break;
            case 3:
                urlText += "/Texto3.txt?raw=true";
                urlImage += "/neymar3.png?raw=true";
                pagShow.text = "Página 4";
                break;
        }

        print("Fazendo requisição da imagem na URL -> " + urlText);

        using var requestText = UnityWebRequest.Get(urlText);
        using var requestImage = UnityWebRequestTexture.GetTexture(urlImage);

        // The image request starts only after the text request has finished, so the two downloads
        // run one after the other.
        yield return requestText.SendWebRequest();
        yield return requestImage.SendWebRequest();

        // If either download fails, the label keeps the loading message and the previous sprite
        // stays.
        if (requestText.result == UnityWebRequest.Result.Success && requestImage.result == UnityWebRequest.Result.Success)
        {
            Texture2D myTexture = ((DownloadHandlerTexture)requestImage.downloadHandler).texture;
            Rect myRect = new Rect(0f, 0f, myTexture.width, myTexture.height);
            Vector2 myPivot = new Vector2(0.5f, 0.5f);
            
            imgShow.sprite = Sprite.Create(myTexture, myRect, myPivot);
            txtLabel.text = requestText.downloadHandler.text;
        }

        // Wraps after the fourth page, so page 3 is followed by page 0.
        if (currentPage < 3)
        {
            currentPage++;
        }
        else
        {
            currentPage = 0;
        }
    }
}
