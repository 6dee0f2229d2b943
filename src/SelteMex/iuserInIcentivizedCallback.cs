/*
 * Declares one parameterless callback that implementers must provide.
 */
using UnityEngine;

namespace SelteMex
{
	internal interface IuserInIcentivizedCallback 
	{
		void incentivizeUsers ();
	}
}
