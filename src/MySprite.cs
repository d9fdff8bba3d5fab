/// <summary>
/// One quad of a sprite mesh: its vertices (x, y, z, width, height)
/// and its frame on the sprite sheet (UV x, y, width, height).
/// </summary>
public class MySprite
{
	public float VertexW;
	public float VertexH;
	public float Vertex_x;
	public float Vertex_y;
	public float Vertex_z;
	public float UVx;
	public float UVy;
	public float UVLen_x;
	public float UVLen_y;
}
