/*
 * Builds a textured line through a list of points and returns the transform of what it made. Draw
 * either makes one slanted quad from the first point to the last, or walks consecutive point
 * pairs, placing a straight segment quad at each midpoint and a square joint piece on each point,
 * all under a new empty parent. Joint UVs depend on the previous segment's direction, which the
 * loop carries in lastDir, so points are handled in order.
 */
using UnityEngine;
public class DrawLine
{
    public DrawLine()
    {
    }
    /// <summary>
    /// UV layouts for joint squares where the path turns; Draw picks one from the incoming and
    /// outgoing segment directions.
    /// </summary>
    private static Vector2[] faceTopLeft = new Vector2[]
        {
            new Vector2(0f, 0.5f),
            new Vector2(1f, 0f),
            new Vector2(1f, 0.5f),
            new Vector2(1f, 1f)
        };
    private static Vector2[] faceBottomLeft = new Vector2[]
        {
            new Vector2(1f, 0.5f),
            new Vector2(1f, 1f),
            new Vector2(1f, 0f),
            new Vector2(0f, 0.5f)
        };
    private static Vector2[] faceTopRight = new Vector2[]
    {
            new Vector2(0f, 0.5f),
            new Vector2(1f, 1f),
            new Vector2(1f, 0.5f),
            new Vector2(1f, 0f)
    };
    private static Vector2[] faceBottomRight = new Vector2[]
        {
            new Vector2(1f, 0f),
            new Vector2(0f, 0.5f),
            new Vector2(1f, 1f),
            new Vector2(1f, 0.5f)
        };
    /// <summary>
    /// UVs for vertical runs, used for joints between vertical segments, the first joint of a
    /// vertical path and vertical end caps.
    /// </summary>
    private static Vector2[] vert = new Vector2[]
       {
            new Vector2(0f, 0f),
            new Vector2(0f, 1f),
            new Vector2(1f, 1f),
            new Vector2(1f, 0f)
       };
    /// <summary>
    /// UVs for horizontal runs, used for horizontal segment quads, joints between horizontal
    /// segments, horizontal end caps and a lone point.
    /// </summary>
    private static Vector2[] hori = new Vector2[]
        {
            new Vector2(0f, 1f),
            new Vector2(1f, 1f),
            new Vector2(1f, 0f),
            new Vector2(0f, 0f)
        };
    /// <summary>
    /// The caller gets the single quad's transform in the slanted case, otherwise the new parent;
    /// an empty pos yields an empty parent. Each call makes a fresh material.
    /// </summary>
    public static Transform Draw(Vector3[] pos, float arrowHalfWidth)
    {
        // More than two points whose first and last points differ in height become one slanted strip
        // built from the first and last points only; the inner points are ignored.
        if (pos.Length > 2 && pos[0].y != pos[pos.Length - 1].y)
        {
            Material material = new Material(ShaderLib.instance.tex_A_Shader);
            material.mainTexture = Resources.Load("BossResources/hpBarLine") as Texture;
            Vector3 last = pos[pos.Length - 1];
            Vector3 first = pos[0];
            // Dividing arrowHalfWidth by the sine of the slope angle gives the horizontal offset
            // that keeps the strip's perpendicular half-width at arrowHalfWidth. For example, with
            // first (0,0), last (3,4) and arrowHalfWidth 0.5, sin(atan(4/3)) = 0.8, so t_Length =
            // 0.625.
            float t_Angle = Mathf.Atan((last.y - first.y) / Mathf.Abs(last.x - first.x));
            float t_Length = arrowHalfWidth / Mathf.Sin(t_Angle);
            // The corner order first-left, last-left, last-right, first-right matches the UVs, so
            // the texture's v axis runs from the first point to the last.
            return CreateRect.Create(new Vector3[] {
                first + new Vector3(-t_Length, 0, 0),
                last + new Vector3(-t_Length, 0, 0),
                last + new Vector3(t_Length, 0, 0),
                first + new Vector3(t_Length, 0, 0)
            }, material,new Vector2[]
            {
            new Vector2(0f, 0f),
            new Vector2(0f, 1f),
            new Vector2(1f, 1f),  
            new Vector2(1f, 0f)
            },0).transform;
        }

        // Two points at different heights also reach this path, since the slanted case needs more
        // than two points.
        Material mat = new Material(ShaderLib.instance.tex_A_Shader);
        mat.mainTexture = Resources.Load("BossResources/hpBarLine") as Texture;

        var t_parent = new GameObject().transform;
        // 0 means no previous segment, so the first joint gets a straight layout.
        int lastDir = 0;

        for (int i = 0; i < pos.Length; i++)
        {
            Transform t;
            GameObject obj;
            if (i < pos.Length - 1)
            {
                //判斷路線方向
                int dir;
                // Equal x means vertical; any other pair, even a diagonal one, counts as
                // horizontal, and two identical points count as downward.
                if (pos[i].x == pos[i + 1].x)
                {
                    if (pos[i + 1].y > pos[i].y)
                    {
                        dir = 3;//上
                    }
                    else
                    {
                        dir = 4;//下
                    }
                    // The length argument is half the gap less arrowHalfWidth: points 10 apart
                    // with arrowHalfWidth 1 give 4.
                    obj = CreateRect.Create(arrowHalfWidth, Mathf.Abs(pos[i].y - pos[i + 1].y) / 2f - arrowHalfWidth, mat);
                }
                else
                {

                    if (pos[i + 1].x > pos[i].x)
                    {
                        dir = 2;//右
                    }
                    else
                    {
                        dir = 1;//左
                    }
                    obj = CreateRect.Create(Mathf.Abs(pos[i].x - pos[i + 1].x) / 2f - arrowHalfWidth, arrowHalfWidth, mat, hori);
                }
                obj.layer = 8;//=UI

                t = obj.transform;
                t.position = (pos[i] + pos[i + 1]) / 2f;
                t.parent = t_parent;

                //轉角
                Vector2[] uvs = null;
                // The joint's UVs come from the turn between lastDir and dir; for example, up (3)
                // then left (1) picks faceTopRight.
                if (dir <= 2)
                {
                    if (lastDir <= 2)
                    {
                        uvs = hori;
                    }
                    else if (lastDir == 3)
                    {
                        if (dir == 1)
                        {
                            uvs = faceTopRight;
                        }
                        else
                        {
                            uvs = new Vector2[]{
                                    new Vector2(0f, 0f),
                                    new Vector2(0f, 1f),
                                    new Vector2(1f, 0f),
                                    new Vector2(0f, 0f), 
                                    new Vector2(1f, 1f),
                                    new Vector2(1f, 0f)
                                    };
                        }
                    }
                    else
                    {
                        if (dir == 1)
                        {
                            uvs = faceBottomRight;
                        }
                        else
                        {
                            uvs = faceBottomLeft;
                        }
                    }
                }
                else if (dir >= 3)
                {
                    if (lastDir >= 3 || lastDir == 0)
                    {
                        uvs = vert;
                    }
                    else if (lastDir == 1)
                    {
                        if (dir == 3)
                        {
                            uvs = new Vector2[]{
                                    new Vector2(0f, 0f),
                                    new Vector2(0f, 1f),
                                    new Vector2(1f, 1f),  
                                    new Vector2(0f, 0f)
                                };
                        }
                        else
                        {
                            uvs = faceTopLeft;
                        }
                    }
                    else
                    {
                        if (dir == 3)
                        {
                            uvs = new Vector2[]{
                                new Vector2(0f, 1f),
                                new Vector2(1f, 1f),
                                new Vector2(0f, 0f),
                                new Vector2(1f, 0f),
                                new Vector2(0f, 1f),
                                new Vector2(1f, 1f)
                              };
                        }
                        else
                        {
                            uvs = faceTopRight;
                        }
                    }
                }
                obj = CreateRect.Create(arrowHalfWidth, mat, uvs);
                obj.layer = 8;//=UI
                t = obj.transform;
                // The joint is centred on the point itself, between the midpoints of its two
                // segments.
                t.position = pos[i];
                t.parent = t_parent;

                // Stored so the next point's joint knows the incoming direction.
                lastDir = dir;
            }
            else
            {
                // The end cap is vertical when the last two points share x, otherwise horizontal;
                // a single point has no predecessor and gets hori.
                obj = CreateRect.Create(arrowHalfWidth, mat, pos.Length > 1 && pos[pos.Length - 2].x == pos[pos.Length - 1].x ? vert : hori);
                obj.layer = 8;//=UI
                t = obj.transform;
                t.position = pos[i];
                t.parent = t_parent;
            }
        }
        return t_parent;
    }
}
