/*
 * Drives the player body. Outside a slide, it moves forward and turns with horizontal touch drags.
 * Touching a Slide-tagged trigger hands movement to a Dreamteck SplineFollower on OurSpline and
 * parents the camera to the character. Static flags on Global record which mode is active, and
 * Update reads them each frame. Touching a GameOver trigger reloads SampleScene.
 */
using UnityEngine;
using DG.Tweening;
using Dreamteck.Splines;

public class CharacterBehaviour : MonoBehaviour
{
    Rigidbody rb;
    public GameObject PivotPoint;
    public GameObject OurSpline;




    // Start is called before the first frame update
    void Start()
    {
        rb = this.GetComponent<Rigidbody>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Slide")
        {
            Debug.Log("BugHere");
            // The camera is parented first so that the local-space tweens below move it to child
            // 1's local pose relative to the character, and DOKill stops earlier camera tweens
            // from competing with them.
            Camera.main.transform.parent = this.gameObject.transform;

            Camera.main.transform.DOKill();
            Camera.main.transform.DOLocalMove(transform.GetChild(1).transform.localPosition, 1f);
            Camera.main.transform.DOLocalRotate(transform.GetChild(1).transform.localRotation.eulerAngles, 0.5f);

            // Turning off the collider and making the body kinematic keeps physics out of the
            // spline follower's way. The Global flags stop Update's forward push and touch
            // steering.
            this.GetComponent<BoxCollider>().enabled = false;
            rb.isKinematic = true;
            Global.PlayerInsideTheSlide = true;
            Global.applyforce = false;
            this.gameObject.AddComponent<SplineFollower>();
            // The follow speed is read from the Global component on the main camera, and ResetPos
            // runs only after the computer is set to OurSpline's SplineComputer.
            this.gameObject.GetComponent<SplineFollower>().followSpeed = Camera.main.GetComponent<Global>().SlidingSpeed;
            PivotPoint.GetComponent<PlayerController>().Outside = false;
            this.gameObject.GetComponent<SplineFollower>().computer = OurSpline.GetComponent<SplineComputer>();
            this.gameObject.GetComponent<SplineFollower>().ResetPos();
        }
        if (other.gameObject.tag == "GameOver")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");
        }
    }

    // Update is called once per frame
    void Update()
    {


        if (!Global.PlayerInsideTheSlide && Global.applyforce)
        {
            // Only the horizontal velocity is replaced, at 10 units per second along the facing
            // direction, so the y velocity from gravity is kept.
            Vector3 f = transform.forward * 10;
            rb.velocity = new Vector3(f.x, rb.velocity.y, f.z);
        }

        if (!Global.PlayerInsideTheSlide)
        {
            if (Input.touchCount > 0)
            {
                // Drag is scaled down: a 50-pixel drag in one frame gives 5 degrees, which is
                // converted to radians for the two-argument RotateAround.
                float dist = Input.touches[0].deltaPosition.x * 0.1f * Mathf.Deg2Rad;
                transform.RotateAround(Vector3.up, dist);
            }
        }

    }
}
