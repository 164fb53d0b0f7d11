/*
 * Turns this object to face the object tagged "Player" every frame, and draws a health bar with a
 * name and HP label above it in the immediate-mode GUI. HP starts at 100 and drops by 5 on each
 * mouse press on the object's collider and on each trigger entry. Start must run before OnGUI,
 * because OnGUI uses the cached camera and height. The other mouse callbacks only write to the
 * log.
 */
using UnityEngine;

public class CubeScript : MonoBehaviour {

    Camera camera;
    GameObject hero;
    float npcHeight;
    public Texture2D blood_red;
    public Texture2D blood_black;
    string name = "NPC";
    /// <summary>
    /// HP stays between 0 and 100, and both the bar width and the label read it. Steps of 5 from
    /// 100 end exactly at 0.
    /// </summary>
    int HP = 100;
	// Use this for initialization
	void Start () {
        hero = GameObject.FindGameObjectWithTag("Player");
        camera = Camera.main;
        // Collider bounds are already in world space, scale included; this is the offset from the
        // pivot to where the bar is drawn.
        npcHeight = this.GetComponent<Collider>().bounds.size.y;
	}
	
	// Update is called once per frame
	void Update () {
        // LookAt turns the object around every axis, so it tilts up or down when the hero is
        // higher or lower.
        transform.LookAt(hero.transform);
	}

    void OnGUI()
    {
        // The full collider height is added to the pivot's y, so this point sits at the collider's
        // top only when the pivot is at its bottom.
        Vector3 worldPosition = new Vector3(transform.position.x, transform.position.y + npcHeight, transform.position.z);
        // Screen points count y up from the bottom of the screen, but GUI rects count y down from
        // the top, which is why y is flipped next.
        Vector2 position = (Vector2)camera.WorldToScreenPoint(worldPosition);//获取NPC头顶在现实坐标中的位置  
        // 定义真实坐标位置  
        position = new Vector2(position.x, Screen.height - position.y);
        // 这个系数是通过多次试验得出的，不同的图片适应的坐标位置不同，需要通过真实的测试才能找到真确的系数  
        Vector2 bloodSize = GUI.skin.label.CalcSize(new GUIContent(blood_red)) / 5;
        // 根据血量比例控制画血的长度  
        int bloodwidth = (int)(bloodSize.x * HP / 100);
        // 画血的黑图  
        GUI.DrawTexture(new Rect(position.x - bloodSize.x / 2, position.y - bloodSize.y, bloodSize.x, bloodSize.y), blood_black);
        // 画血的红图（多少的长度用 bloodwidth控制）  
        GUI.DrawTexture(new Rect(position.x - bloodSize.x / 2, position.y - bloodSize.y, bloodwidth, bloodSize.y), blood_red);
        // The label has two lines, the name and then "HP:" with the value. Its measured size
        // centres it on position.x.
        GUIContent content = new GUIContent(name + "\n" + "HP:" + HP);
        // HP的名字，可以根据次来控制要放显示的内容，这里是血量  
        Vector2 size = GUI.skin.label.CalcSize(content);
        // The label text is tinted yellow.
        GUI.color = Color.yellow;
        // The bar's top edge is at position.y - bloodSize.y, so subtracting size.y as well puts
        // the label's bottom edge on top of the bar.
        GUI.Label(new Rect(position.x - size.x / 2, position.y - size.y - bloodSize.y, size.x, size.y), content);
    }
    //当鼠标拖动该模型区域时
    void OnMouseDrag()
    {
        Debug.Log("鼠标拖动该模型区域时");
    }
    //当鼠标按下时
    void OnMouseDown()
    {
        Debug.Log("鼠标按下时");
        // The guard stops HP from going below 0. For example, 5 becomes 0 and later presses change
        // nothing.
        if (HP > 0)
        {
            HP -= 5;
        }
    }
    //当鼠标抬起时
    void OnMouseUp()
    {
        Debug.Log("鼠标抬起时");
    }
    //当鼠标进入该对象区域时
    void OnMouseEnter()
    {
        Debug.Log("鼠标进入该对象区域时");
    }
    //当鼠标离开该模型区域时
    void OnMouseExit()
    {
        Debug.Log("鼠标离开该模型区域时");       
    }
    //当鼠标停留在该对象区域时
    void OnMouseOver()
    {
        Debug.Log("鼠标停留在该对象区域时");
    }

    //检测碰撞
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("碰撞到的物体的名字是：" + other.gameObject.name);
        if (HP > 0)
        {
            HP -= 5;
        }

    }
}
