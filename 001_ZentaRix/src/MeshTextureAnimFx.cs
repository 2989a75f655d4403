/*
 * Plays a texture-sheet flipbook on the material of the attached ParticleSystem. Awake takes that
 * material and divides the particle start lifetime by tilesX × tilesY × cycle to get how long each
 * tile is shown. It also sets the tile scale to 1/tiles per axis and picks the row or column
 * length to count along. Update then waits out that interval, sets the scale to one tile and moves
 * the offset to the next tile, wrapping after the last one. Update uses texMat and offsetTime,
 * which Awake sets only when a ParticleSystem is present.
 */
using UnityEngine;

public class MeshTextureAnimFx : MonoBehaviour
{
	
	public enum UVTile
	{
		x,
		y,
	}
	
    public UVTile tileDirection = UVTile.x;
    public int tilesX = 1;
    public int tilesY = 1;
    public int cycle = 1;
    
    private ParticleSystem ps;
    private Material texMat;
    
    /* private */
    private float lastUpdateTime = 0.0f;
    private int curOffsetCycle = 0;
    private Vector2 offset = Vector2.zero;
    
	void Awake()
    {
        ps = gameObject.GetComponent<ParticleSystem>();
        if(ps != null)
        {
            Material mat = ps.renderer.material;
            if (mat != null)
            {
                texMat = mat;
            }
            // Example: lifetime 2 s with 4×2 tiles and cycle 1 gives 0.25 s per tile, so the sheet
            // plays cycle times within one particle lifetime.
            offsetTime = ps.startLifetime / (tilesX * tilesY * cycle);
        }
        lastUpdateTime = 0.0f;
        
        
        offsetX = 1.0f / tilesX;
        offsetY = 1.0f / tilesY;
        
        if(tileDirection == UVTile.x)
        {
        	tileOrder = tilesX;
        }
        else
        {
        	tileOrder = tilesY;
        }
        
    }
    
    private float offsetTime;
    
    private float offsetX;
    
    private float offsetY;
    
    private int tileOrder;
    
    void Update()
	{
		if(Time.time - lastUpdateTime >= offsetTime)
		{
            lastUpdateTime = Time.time;
            
            offset.Set(offsetX, offsetY);
				texMat.SetTextureScale("_MainTex", offset);
			
			if(tileDirection == UVTile.x)
			{
				// V is counted down from the top. With tilesX 4, tilesY 2 and curOffsetCycle 5,
				// the column is 5%4 = 1 and the row is 5/4 = 1, giving offset (0.25, 1 − 0.5 − 0.5
				// = 0).
				offset.Set(offsetX * (curOffsetCycle % tileOrder), 1 - offsetY - offsetY * (curOffsetCycle / tileOrder));
			}
			else
			{
				offset.Set(offsetX * (curOffsetCycle / tileOrder), 1 - offsetY - offsetY * (curOffsetCycle % tileOrder));
			}
			texMat.SetTextureOffset("_MainTex", offset);
		
			++curOffsetCycle;
			// The wrap uses tilesX × tilesY and not cycle, so cycle only shortens the interval
			// between tiles.
			if(curOffsetCycle >= tilesX * tilesY)
			{
			    curOffsetCycle = 0;
			}
		}
	}
}
