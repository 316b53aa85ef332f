using UnityEngine;
using UnityEngine.EventSystems;

namespace Level_4
{
    public class Level4 : MonoBehaviour
    {
        public static Level4 instance;
        public string[] Missions;
        public GameObject Controls;
        public Draggable[] Draggables;

        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5f);
        }
        public void LateStart()
        {
            // One progress step for each item.
            GameManager.instance.prog_size = Draggables.Length;

            Controls.SetActive(true);
        }

        /// <summary>
        /// DropArea hands every drop here. The picked item is used up with its destination, and its
        /// AfterDrop shows the next item.
        /// </summary>
        public void OnDrop(PointerEventData eventData)
        {
            Draggable item = Draggable.picked.GetComponent<Draggable>();
            item.destination.SetActive(false);
            item.gameObject.SetActive(false);
            item.AfterDrop();
            GameManager.instance.Percentage();
        }
    }
}
