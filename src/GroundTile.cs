/*
 * Tiles linked left and right form a row that carries waves: a hit raises a tile by its force and,
 * after a delay of time seconds, passes the force times forceDecay to the next tile. forceFromLeft
 * keeps the wave moving right and forceFromRight moves it left; at the end of the row,
 * bounceOnEdge sends it back. A wave stops spreading once the force is at or below
 * minimumForceSpread. LateUpdate lowers raised tiles by fallVelocity each frame and fades their
 * tint, then resets them to white with direction 0 when they reach the ground.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//MAIN TILE FUNCTION
public class GroundTile : MonoBehaviour
{
    //pointers to the tile's neighbors
    public GroundTile leftTile;
    public GroundTile rightTile;

    /// <summary>
    /// The largest force this tile has received; it never decreases and scales the fade in
    /// LateUpdate.
    /// </summary>
    private float maxForce;
    public float time = 0.05f;
    public float fallVelocity = 0.5f;
    public float forceDecay = 0.97f;
    public float minimumForceSpread = 0.3f;
    public bool bounceOnEdge = false;
    Color myColor = Color.white;

    int direction = 0;
    // Use this for initialization
    void Start()
    {

    }
    //Fall back down after going up
    private void LateUpdate()
    {
        if (this.transform.localPosition.y > 0)
        {
            this.transform.localPosition += new Vector3(0, -fallVelocity, 0);
            // Alpha is height divided by maxForce, halved: with maxForce 1 and height 0.6, alpha
            // is 0.3.
            this.GetComponent<SpriteRenderer>().color = new Color(myColor.r, myColor.g, myColor.b, this.transform.localPosition.y / maxForce * 0.5f);
            if (this.transform.localPosition.y <= 0) {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, 0, this.transform.localPosition.z);
                // Landing resets the tint to opaque white, not to myColor.
                this.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
                direction = 0;
			}
        }
    }

    void setColor(Color newColor)
    {
        myColor = newColor;
        this.GetComponent<SpriteRenderer>().color = myColor;
    }

    //A power packet arrives at the tiles
    public void forceFromLeft(float force, Color newColor)
    {
        direction = 1;
        setColor(newColor);
        if(force > maxForce) {
            maxForce = force;
        }
        // Heights add up, so waves that overlap on one tile stack.
        this.transform.localPosition += new Vector3(0, force, 0);
        // With force 1, decay 0.97 and minimum 0.3, the force stays above 0.3 for 39 steps
        // (0.97^39 ≈ 0.305), so about 40 tiles beyond the hit one rise.
        if (force > minimumForceSpread)
        {
            if (rightTile)
            {
                StartCoroutine(passForceRight(force * forceDecay, newColor));
            } else if (bounceOnEdge && leftTile)
            {
                StartCoroutine(passForceLeft(force * forceDecay, newColor));
            }
        }
    }

    //A powerPacket arrives at the tiles
    public void forceFromRight(float force, Color newColor)
    {
        direction = -1;
        setColor(newColor);
        if (force > maxForce)
        {
            maxForce = force;
        }
        this.transform.localPosition += new Vector3(0, force, 0);
        if (force > minimumForceSpread)
        {
            if (leftTile)
            {
                StartCoroutine(passForceLeft(force * forceDecay, newColor));
            }
            else if (bounceOnEdge && rightTile)
            {
                StartCoroutine(passForceRight(force * forceDecay, newColor));
            }
        }
    }
    //Animation delay to create the wave effects
    IEnumerator passForceRight(float force, Color newColor)
    {
        // WaitForSeconds uses scaled time, so waves freeze while the time scale is 0.
        yield return new WaitForSeconds(time);
        rightTile.forceFromLeft(force, newColor);
    }
    //Animation delay to create the wave effects
    IEnumerator passForceLeft(float force, Color newColor)
    {
        yield return new WaitForSeconds(time);
        leftTile.forceFromRight(force, newColor);
    }

    public int getDirection()
    {
        return direction;
    }
}
