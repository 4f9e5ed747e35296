/*
 * Dust effect that follows a falling building piece. SetBuilding removes any iTween components on
 * this object, sets a lifetime of 80% of the fall time, and sizes and places two particle systems
 * along the piece's depth and width near its top. The owner must then call MyUpdate every frame to
 * count down the lifetime and follow the piece, and poll IsFinished.
 */
using UnityEngine;

public class FallingBuildingParticle : MonoBehaviour {

    public ParticleSystem particle1;
    public ParticleSystem particle2;

    private float aliveTime;

    private BuildingPiece buildingPiece;

	public void SetBuilding(BuildingPiece buildingPiece, float fallDuration) {
        this.buildingPiece = buildingPiece;

        iTween[] tweens = GetComponents<iTween>();
        if (tweens != null)
        {
            foreach (iTween t in tweens)
            {
                Destroy(t);
            }
        }
        aliveTime = fallDuration * 0.8f;
        transform.position = buildingPiece.transform.position;
        // The Z scale is the dimension divided by 10, so a depth of 20 gives a scale of 2.
        particle1.transform.localScale = new Vector3(1f, 1f, buildingPiece.GetDepth() / 10f);
        particle2.transform.localScale = new Vector3(1f, 1f, buildingPiece.GetWidth() / 10f);
        particle1.transform.localPosition = new Vector3(buildingPiece.GetDepth() / 2f, buildingPiece.GetHeight() - 1f, 0f);
        particle2.transform.localPosition = new Vector3(0f, buildingPiece.GetHeight() - 1f , -buildingPiece.GetWidth() / 2f);

    }

    public void MyUpdate() {
        aliveTime -= Time.deltaTime;
        transform.position = this.buildingPiece.transform.position;
    }

    public bool IsFinished()
    {
        return aliveTime < 0;
    }
}
