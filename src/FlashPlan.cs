/*
 * Fades this object's material color in and out by driving its alpha along a sine curve, either
 * continuously or once over a set duration. Init stores the color and calls Stop, which zeroes the
 * alpha and disables the component so Update stops running; Play and PlayOnce re-enable it.
 */
using UnityEngine;

public class FlashPlan : MonoBehaviour {
		
		private float _alpha = 0;
	
		
		private bool _isFlashing = false;
		
		private Color _color;
		
		public FlashPlan Init(Color aimColor){
			
			_color = aimColor;
			
			Stop();
		
			return this;
		
		}
		
		public void Play(){
	
			_isFlashing = true;
			
			this.enabled = true;
		
		}
		
		private bool _flashOnce = false;
		private float _aimFlashOnceTime = 0.0f;
		private float _currentFlashOnceTime = 0.0f;
		public void PlayOnce (float aimLong)
		{

			_flashOnce = true; 
			_aimFlashOnceTime = aimLong;

			this.enabled = true;

		}
		
		public void Stop(){
			
	
			_isFlashing = false;
			
			
			_flashOnce = false;

			_color.a = 0;
			
			
			this.renderer.material.color = _color;
			
			_aimFlashOnceTime = 0.0f;
			_currentFlashOnceTime = 0f;

			this.enabled = false;
		
			
		}
		
		void Update () {
			
			// A continuous flash takes precedence over a one-shot flash when both flags are set.
			if (_isFlashing) {
				
				// Alpha follows the shared Labyrinth.flashFactor rather than local time, scaled to
				// peak at 0.7.
				_alpha = Mathf.Sin (Labyrinth.flashFactor*3.14f)*0.7f;
				
				_color.a = _alpha;
				
				this.renderer.material.color = _color;

			}else if (_flashOnce) {
				
				
				_currentFlashOnceTime += Time.deltaTime;
				
				if(_currentFlashOnceTime > _aimFlashOnceTime){
					
					Stop ();
					return;
					
				}
				

				// Example: with aimLong 2, at 1 second sin(0.5*3.14)*0.7 gives about 0.7, the
				// peak; alpha then falls back toward 0 at the end.
				_alpha = Mathf.Sin (_currentFlashOnceTime/_aimFlashOnceTime*3.14f)*0.7f;
				
				_color.a = _alpha;
				
				this.renderer.material.color = _color;

				
			}
			
		}
		

		
		
}
