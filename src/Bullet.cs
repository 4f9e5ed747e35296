/*
 * Moves a projectile forward at its speed and disables it once its collider leaves the main
 * camera's view, raising Disabled first. Fire records the pose that Reset later restores, and
 * Reset also clears the velocity.
 */
using UnityEngine;

[ RequireComponent(typeof(Rigidbody))]
[ RequireComponent(typeof(Collider))]
public class Bullet : MonoBehaviour,IProjecile
{
    private Rigidbody body;
    private Plane[] planes;
    private Collider objCollider;
    Vector3 initialPos;
    Quaternion initialRot;
    [SerializeField]
    float speed = 6f;
    [SerializeField]
    float damageDeals = 1f;

    public System.Action Disabled;

    public float DamageDeals { get => damageDeals; set => damageDeals = value; }
    public float Speed { get => speed; set => speed = value; }

    public void Fire()
    {
        initialPos = transform.localPosition;
        initialRot = transform.localRotation;
        body.velocity = transform.forward * speed;
    }

    public void Hit()
    {
        // Listeners run before deactivation, so they see the bullet still active.
        if (Disabled != null)
            Disabled();

        gameObject.SetActive(false);
    }

    private void Awake()
    {
        body = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        CheckIfOffscreen();
    }

    public void CheckIfOffscreen()
    {
        if (IsOffscreen())
        {
            Hit();
        }
    }

    public bool IsOffscreen()
    {
        // Uses the camera frustum captured in Start; the bounds count as offscreen only when no
        // part of them touches it.
        if (!GeometryUtility.TestPlanesAABB(planes, objCollider.bounds))
        {
            return true;
        }
        return false;
    }

    public void Reset()
    {
        transform.localRotation = initialRot;
        transform.localPosition = initialPos;
        body.velocity = Vector3.zero;
    }

    void Start()
    {
        planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        objCollider = GetComponent<Collider>();
    }
}
