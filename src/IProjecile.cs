public interface IProjecile
{
    float DamageDeals { get; set; }
    float Speed { get; set; }

    void Fire();
    void Hit();
}
