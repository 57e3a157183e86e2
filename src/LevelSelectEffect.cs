/*
 * Pops up a hidden prompt object when a Player-tagged collider enters this trigger and hides it
 * again when that collider leaves. Entering scales the prompt from zero to maxScale and lifts this
 * object by 0.4 units over 0.8 seconds; leaving reverses both after a 0.3 second delay. Both
 * animations run through InvokeRepeating every 0.01 seconds and share m_CurrentLerpTime, so each
 * one cancels the other and resets the timer before it starts.
 */
using UnityEngine;

public class LevelSelectEffect : MonoBehaviour
{
    [SerializeField]
    private GameObject buttonOrKey;

    private float m_CurrentLerpTime;
    private float m_LerpTime = 0.8f; 
    private float amountToMoveY = 0.4f;

    private Vector3 m_DefaultPos;
    private Vector3 m_TargetPos;

    Vector3 v3Scale;

    [SerializeField]
    private float maxScale = 6;
    private float targetScale;

    private Transform tr;

    void Start()
    {
        buttonOrKey.SetActive(false); 

        m_DefaultPos = gameObject.transform.position;
        m_TargetPos = gameObject.transform.position;
        m_TargetPos.y += amountToMoveY;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            buttonOrKey.SetActive(true);
            buttonOrKey.transform.localScale = new Vector3(0, 0, 0);

            targetScale = maxScale;
            tr = buttonOrKey.transform;

            v3Scale = new Vector3(targetScale, targetScale, targetScale);

            CancelInvoke("MoveDownwards");
            m_CurrentLerpTime = 0f;
            InvokeRepeating("MoveUpwards", 0, 0.01f);

        }

    }

    void MoveUpwards()
    {
        m_CurrentLerpTime += Time.deltaTime;

        // The sine gives an ease-out: at 0.4 s of 0.8 s, amount is sin(π/4), about 0.71. Lerp
        // clamps its input, so the last step past 0.8 s lands exactly on the target.
        float amount = m_CurrentLerpTime / m_LerpTime;
        amount = Mathf.Sin(amount * Mathf.PI * 0.5f);

        tr.localScale = Vector3.Lerp(Vector3.zero, v3Scale, amount);

        transform.position = Vector3.Lerp(m_DefaultPos, m_TargetPos, amount);

        if (m_CurrentLerpTime > m_LerpTime)    
        {
            m_CurrentLerpTime = 0;

            CancelInvoke("MoveUpwards");
        }
    }

    void MoveDownwards()
    {
        m_CurrentLerpTime += Time.deltaTime;

        float amount = m_CurrentLerpTime / m_LerpTime;
        amount = Mathf.Sin(amount * Mathf.PI * 0.5f);


        tr.localScale = Vector3.Lerp(v3Scale, Vector3.zero, amount);

        transform.position = Vector3.Lerp(m_TargetPos, m_DefaultPos, amount);

        if (m_CurrentLerpTime > m_LerpTime)
        {
            m_CurrentLerpTime = 0;

            CancelInvoke("MoveDownwards");
        }
    }

    /// <summary>
    /// MoveDownwards relies on tr and v3Scale having been set by an earlier OnTriggerEnter.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            CancelInvoke("MoveUpwards");
            CancelInvoke("Rotate");   

            m_CurrentLerpTime = 0f;
            InvokeRepeating("MoveDownwards", 0.3f, 0.01f); 
        }
    }

}
