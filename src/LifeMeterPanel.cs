using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Life icons; init must be called before adding or taking lives, or checkIfInit throws.
/// </summary>
public class LifeMeterPanel : MonoBehaviour
{
    int _lifesToStart;
    int _numOfLifes;
    int lostLifes;

    Image[] graphics;

    bool isInit = false;

    void Start()
    {
        graphics = gameObject.GetComponentsInChildren<Image>();

        RectTransform rect = gameObject.GetComponent<RectTransform>();
        rect.localScale = new Vector3(1,1,1);
        rect.anchoredPosition = new Vector3(-50,-20,0);
    }

    public void init(int numOfLifes)
    {
        _lifesToStart = numOfLifes;
        _numOfLifes = numOfLifes;
        isInit = true;
    }

    public void subtractLife(int numToSub = 1)
    {
        checkIfInit();
        _numOfLifes -= numToSub;
        lostLifes += numToSub;
        changeGraphics();
    }

    public int NumOfLifes
    {
        get { return _numOfLifes; }
        set { _numOfLifes = value; }
    }

    public void addLife(int numToAdd = 1)
    {
        checkIfInit();
        _numOfLifes += numToAdd;
        changeGraphics();
    }

    public void changeGraphics()
    {//Graphics[NUmoflife+noldisablet fordi opptelling fra 1 (ikke 0)

        // Shows the icons at index 1 to lives and hides the rest; index 0 is likely this panel's own
        // Image, since GetComponentsInChildren includes it. With 3 lives, losing one hides graphics[3].
        for (int i = 1; i < graphics.Length; i++)
            graphics[i].gameObject.SetActive(i <= _numOfLifes);
       
        
        // Game over fires once no lives are left.
        if(_numOfLifes <= 0)
        {
            gameOver();
            return;
        }
    }

    private void gameOver()
    {
        Debug.Log("Game over. Ingen flere liv å ta");
    }

    public bool checkIfInit()
    {
        if (isInit)
        {
            return isInit;
        }
        else
            throw new System.NotImplementedException("Du må calle init() først");
    }
}
