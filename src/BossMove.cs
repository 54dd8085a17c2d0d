/*
 * Moves this object in a straight line from its starting position to m_TargetPos, by a fixed
 * fraction per frame, and then stops.
 */
using UnityEngine;

public class BossMove : MonoBehaviour {

    private float m_curPos;	//当前的位置
    private Vector3 m_SourcePos;
    public Vector3 m_TargetPos;
    public float m_Speed = 0.08f;

	// Use this for initialization
	void Start () {
        m_curPos = 0;
        // This replaces any value set in the inspector, so the trip takes about 125 frames.
        m_Speed = 0.008f;
        m_SourcePos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        m_curPos += m_Speed;
		
    	transform.position = Vector3.Lerp(m_SourcePos,m_TargetPos,m_curPos);

		if(m_curPos >= 1.0f)
		{
			enabled = false;

			this.gameObject.GetComponent<SphereCollider>().enabled = false;
		}
	}
}
