using UnityEngine;

// -------------------------------------------------------------------------------------------------------------
[System.Serializable]
public struct clParticleData 
{
	// variables
	public ParticleSystem particleSystem; 
	public bool autoDestruct;

	// private
	private float lifeTime;
	private float deathTagTimeStamp;
	private bool taggedForDestruction;
	private bool forceTimeToLive;
	private bool isDead;
	
	// if it is not forced to tell the class when to die, then estimate its ansestors lifetime
	private float estimatedAutoDestructLifeTime;
	
	// ------------------------------------------------------------------------------------------
	// public 
	// ------------------------------------------------------------------------------------------
	
	// ------------------------------------------------------------------------------------------
	public void Init() 
	{
		taggedForDestruction = false;
		forceTimeToLive = false;
		isDead = false;
		
		if (!particleSystem) 
		{
			isDead = true;
			Debug.Log("Warning: No Particle System Attached! System Disabled.");
		} 	
		else 
		{
			estimatedAutoDestructLifeTime = Time.time + particleSystem.duration + particleSystem.startLifetime + particleSystem.startDelay;
		}
	}
	
	// ------------------------------------------------------------------------------------------
	public bool Process() 
	{
		///  exit if dead
		if (isDead)
			return false;

        if (particleSystem == null)
        {
            isDead = true;
            return false;
        }

		/// if alive then check it is time to die
		if (forceTimeToLive)
		{
			if (lifeTime + deathTagTimeStamp <= Time.time) 
			{
				isDead = true;
				particleSystem.enableEmission = false;							
			}			
		} 
		else 
		{	
			if (autoDestruct) 
			{
                // compare the estimated life time
                if (estimatedAutoDestructLifeTime < Time.time)
                {
                    isDead = true;
                    particleSystem.enableEmission = false;
                }                                    
			}
		}

		// return if this element has died
		return (!isDead);
	}
	
	// ------------------------------------------------------------------------------------------
	public void KillLoop() 
	{
		// exit if already taged for destruction
		if (this.taggedForDestruction) return;
		
		// exit if System is null
		if (this.particleSystem == null)
			return;
		
		// mark as tagged
		this.taggedForDestruction = true;
		
		// stop the loop
		particleSystem.loop = false;
		
		// stop emitting particles
		particleSystem.emissionRate = 0;
		
		// estimate autodestruct time
		this.estimatedAutoDestructLifeTime = Time.time + particleSystem.duration + particleSystem.startLifetime + particleSystem.startDelay;
		
		// enable autodestruct
		this.autoDestruct = true;		
	}

	public void KillLoop(float timeToLive) 
	{
		// exit if already taged for destruction
		if (this.taggedForDestruction) return;
		
		// exit if System is null
		if (this.particleSystem == null)
			return;
		
		// mark as tagged
		this.taggedForDestruction = true;
		
		// store the time to live and when it was tagged
		this.lifeTime = timeToLive;
		this.deathTagTimeStamp = Time.time;
		this.forceTimeToLive = true;
		
		// stop the loop
		particleSystem.loop = false;
		
		// stop emitting particles
		particleSystem.emissionRate = 0;
		
		// enable autodestruct
		this.autoDestruct = true;		
	}
}
// ------------------------------------------------------------------------------------------

public class clAutoDestructParticleSystem : MonoBehaviour 
{
	public bool autoDestruct = true;

	public bool overrideLayer = false;
	public string sortingLayerName = string.Empty;
	
	// particles collection
	public clParticleData[] particles;
	
	// ------------------------------------------------------------------------------------------
	// unity events
	// ------------------------------------------------------------------------------------------
	
	// ------------------------------------------------------------------------------------------
	void Awake() 
	{
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].Init();

			if (overrideLayer && particles[i].particleSystem)
				particles[i].particleSystem.GetComponent<Renderer>().sortingLayerName = sortingLayerName;

		}
	}
	
	// ------------------------------------------------------------------------------------------
	void LateUpdate() 
	{	
		bool killSystem = true;
		
		// process particles
		for (int i = 0; i < particles.Length; i++) 
		{
			if (particles[i].Process()) 
			{
				killSystem = false;
			}
		}
		
		// autodestruct
		if (autoDestruct && killSystem)		
			Destroy(gameObject);
	}

	public void KillLoop()
	{
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].KillLoop();
		}
	}

	public void KillLoop(float timeToLive)
	{
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].KillLoop(timeToLive);
		}
	}
}
