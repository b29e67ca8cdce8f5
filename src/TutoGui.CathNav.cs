/*
 * Draws the catheter navigation knobs as immediate-mode GUI buttons and turns a held button into
 * at most one movement call on the MovementHandler or BendHandler of glo.cathNavActive. The insert
 * and retract buttons are always drawn, while the four rotation and bending buttons are drawn only
 * when glo.visF and glo.toolF are both false. Every button passes the same gate: at least one of
 * the five glo.EPw flags tested must be set and repeatKnobF must be clear, and each accepted press
 * sets repeatKnobF and starts WaitForKnob. When collision handling is on and the active catheter
 * reports wall or target contact, glo.cathNavPenetrateF and CollisionTest.LastMove pick the move,
 * and some branches then clear that contact state.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour
{
				// Delay for persistent key down function

				public void cathNavGUI(){
								Vector2 o;
								// With glo.guiECGp set the left group starts four button widths
								// back from glo.resEPX instead of three. Example: sp=10,
								// resEPX=800, bsL=40 gives o.x = 10+800-160-20 = 630 here and 670
								// in the else branch. In o.y the two 2*glo.sp terms cancel, so o.y
								// = titleSize + resEPY - 3.5*bsL.
								if (glo.guiECGp){
												o = new Vector2 (glo.sp + glo.resEPX - (4*glo.bsL) - (2 * glo.sp), glo.titleSize + (2 * glo.sp) + glo.resEPY - (3.5f*glo.bsL) - (2 * glo.sp));
								}else{
												o = new Vector2 (glo.sp + glo.resEPX - (3*glo.bsL) - (2 * glo.sp), glo.titleSize + (2 * glo.sp) + glo.resEPY - (3.5f*glo.bsL) - (2 * glo.sp));
								}
								//================ Left Knob Group: insert, retract =======================
								// insert button
								gcont = new GUIContent (insertIcon, glo.toolTipName[177]);
								// GUI.RepeatButton returns true on every GUI pass while the button
								// is held, so without the repeatKnobF check one hold would issue a
								// move on each pass. Insert sits at o and retract one button
								// height below it.
								if (GUI.RepeatButton (new Rect (o.x, o.y, glo.bsL, glo.bsL), gcont, "rsqButton")){
												// repeatKnobF is shared by all six buttons, so a
												// pending press on any of them blocks every other
												// knob as well.
												if ((glo.EPwHRAcn || glo.EPwHIScn || glo.EPwCScn || glo.EPwRVAcn || glo.EPwABLcn) && !(repeatKnobF)){
																// Check collision
																if (glo.cathNavCollisionF && (glo.cathNavActive.GetComponent<CollisionTest>().wallColliding || glo.cathNavActive.GetComponent<CollisionTest>().targetColliding)){
																				// In contact, penetration lets the tip keep
																				// advancing and marks tip insertion active. Without
																				// penetration, a LastMove of InsertTip, InsertBase
																				// or FlexBounce bends the tip instead, a LastMove of
																				// RetractBase re-inserts, and any other LastMove
																				// makes no move although the press is still counted
																				// below.
																				if (glo.cathNavPenetrateF){
																								// Penetrate -> inserttip
																								glo.cathNavActive.GetComponent<MovementHandler>().insertTip(1.0f);
																								glo.cathNavInsertTipF = true;
																				} else if ((glo.cathNavActive.GetComponent<CollisionTest>().LastMove == "InsertTip") || (glo.cathNavActive.GetComponent<CollisionTest>().LastMove == "InsertBase") || (glo.cathNavActive.GetComponent<CollisionTest>().LastMove == "FlexBounce")){
																								// No penetrate -> bend after colliding
																								glo.cathNavActive.GetComponent<BendHandler>().Flex(1.0f, true);
																								glo.cathNavInsertTipF = true;
																				} else if (glo.cathNavActive.GetComponent<CollisionTest>().LastMove == "RetractBase"){
																								// No penetrate -> reinsert when stand-still
																								// Can constinue inserttip -> inserttip
																								if (glo.cathNavInsertTipF){
																												// After a base retraction, as in the contact-free
																												// case, glo.cathNavInsertTipF picks tip insertion if
																												// it is still active and base insertion otherwise.
																												glo.cathNavActive.GetComponent<MovementHandler>().insertTip(1.0f);
																								} else {
																												// Cannot continue inserttip -> insertbase
																												glo.cathNavActive.GetComponent<MovementHandler>().insertBase();
																								}
																				}
																} else {
																				// No collison
																				if (glo.cathNavInsertTipF){
																								// Can continue inserttip -> inserttip
																								glo.cathNavActive.GetComponent<MovementHandler>().insertTip(1.0f);
																				} else {
																								// Cannot continue inserttip -> insertbase
																								glo.cathNavActive.GetComponent<MovementHandler>().insertBase();
																				}
																} 
																// Set even when no branch above moved the catheter,
																// so an unmatched LastMove still costs one press
																// delay.
																repeatKnobF = true;
																// Running WaitForKnob as a coroutine with bDelayCN
																// lets this GUI pass return at once instead of
																// blocking.
																StartCoroutine(WaitForKnob(bDelayCN));
												}
								}
								// retract button
								gcont = new GUIContent (retractIcon, glo.toolTipName[178]);
								if (GUI.RepeatButton (new Rect (o.x, o.y + (glo.bsL), glo.bsL, glo.bsL), gcont, "rsqButton")){
												if ((glo.EPwHRAcn || glo.EPwHIScn || glo.EPwCScn || glo.EPwRVAcn || glo.EPwABLcn) && !(repeatKnobF)){
																// check if there are insert tip points
																if (glo.cathNavActive.GetComponent<MovementHandler>().insTipN > 0){
																				// Tip points are undone first: retractTip is used
																				// while insTipN is above zero, and base retraction
																				// only once it has reached zero.
																				glo.cathNavActive.GetComponent<MovementHandler>().retractTip();
																				// If hit wall (bend) or target (reshape), reset collision flags
																				if (glo.cathNavCollisionF && (glo.cathNavActive.GetComponent<CollisionTest>().wallColliding || glo.cathNavActive.GetComponent<CollisionTest>().targetColliding)){
																								// Retracting the tip out of a wall or target contact
																								// stops the collision signal and clears both contact
																								// flags, so the next press is handled as
																								// contact-free.
																								glo.cathNavActive.GetComponent<CollisionTest>().stopSignal();
																								glo.cathNavActive.GetComponent<CollisionTest>().wallColliding = false;
																								glo.cathNavActive.GetComponent<CollisionTest>().targetColliding = false;
																				}
																} else if (glo.cathNavActive.GetComponent<MovementHandler>().insBaseN > 0){
																				// With only base points left and contact reported,
																				// penetration allows a plain retractBase. Without
																				// it, one retraction is made and the contact
																				// cleared, while a press whose LastMove is already
																				// RetractBase makes no move.
																				if (glo.cathNavCollisionF && (glo.cathNavActive.GetComponent<CollisionTest>().wallColliding || glo.cathNavActive.GetComponent<CollisionTest>().targetColliding)){
																								if (glo.cathNavPenetrateF){
																												// Retract -> retractbase
																												glo.cathNavActive.GetComponent<MovementHandler>().retractBase();
																								}else {
																												// No penetrate
																												if(glo.cathNavActive.GetComponent<CollisionTest>().LastMove != "RetractBase"){
																																// Cannot continue retract -> retractebase. Reset inserttip flag
																																glo.cathNavActive.GetComponent<MovementHandler>().retractBase();
																																// Clearing this flag makes the next insert go
																																// through insertBase instead of insertTip.
																																glo.cathNavInsertTipF = false;
																																glo.cathNavActive.GetComponent<CollisionTest>().stopSignal();
																																glo.cathNavActive.GetComponent<CollisionTest>().wallColliding = false;
																																glo.cathNavActive.GetComponent<CollisionTest>().targetColliding = false;
																												}
																								}
																				}else {
																								// Cannot continue retract -> retractebase. Reset inserttip flag
																								glo.cathNavActive.GetComponent<MovementHandler>().retractBase();
																								// Any base retraction that is not a penetrating one
																								// ends tip insertion in the same way.
																								glo.cathNavInsertTipF = false;
																				}
																}
																// If insTipN and insBaseN are both zero nothing
																// moves, but the press still sets repeatKnobF.
																repeatKnobF = true;
																StartCoroutine(WaitForKnob(bDelayCN));
												}
								}

								//================ Right knob Group: rotation, bending ====================
								if (!glo.visF && !glo.toolF){
												// The right group is laid out from the left side,
												// with o.y matching the left group. Flex sits at
												// (o.x+bsL, o.y), extend one bsL below it, and the
												// two rotations on either side half a bsL down,
												// giving a cross: with bsL=40 the rotations sit at x
												// = o.x and o.x+80, y = o.y+20.
												o = new Vector2 (2*glo.sp + glo.bsL, glo.titleSize + (2 * glo.sp) + glo.resEPY - (3.5f*glo.bsL) - (2 * glo.sp));
												// left rotation
												gcont = new GUIContent (rotCCWIcon, glo.toolTipName[179]);
												if (GUI.RepeatButton (new Rect (o.x, o.y + 0.5f*glo.bsL, glo.bsL, glo.bsL), gcont, "rsqButton")){
																if ((glo.EPwHRAcn || glo.EPwHIScn || glo.EPwCScn || glo.EPwRVAcn || glo.EPwABLcn) && !(repeatKnobF)){
																				// Check collision
																				if (glo.cathNavCollisionF && (glo.cathNavActive.GetComponent<CollisionTest>().wallColliding || glo.cathNavActive.GetComponent<CollisionTest>().targetColliding)){
																								// In contact with penetration the rotation still
																								// runs, at a quarter of full speed.
																								if (glo.cathNavPenetrateF){
																												// Wall collision + penetrate - > left rotation + reduced speed
																												glo.cathNavActive.GetComponent<MovementHandler>().LeftRotation(0.25f);
																								} else {
																												// Wall collision + no penetrate - > left rotation in place
																												if (glo.cathNavActive.GetComponent<CollisionTest>().LastMove != "Left Rotation"){
																																// Without penetration one full-speed rotation is
																																// made and the contact cleared. While contact is
																																// still reported and LastMove is already Left
																																// Rotation, further presses make no move.
																																glo.cathNavActive.GetComponent<MovementHandler>().LeftRotation(1.0f);
																																glo.cathNavActive.GetComponent<CollisionTest>().stopSignal();
																																glo.cathNavActive.GetComponent<CollisionTest>().wallColliding = false;
																																glo.cathNavActive.GetComponent<CollisionTest>().targetColliding = false;
																												}
																								}
																				} else {
																								// No collison
																								glo.cathNavActive.GetComponent<MovementHandler>().LeftRotation(1.0f);
																				}
																				// Counted as a press even when the LastMove check
																				// blocked the rotation.
																				repeatKnobF = true;
																				StartCoroutine(WaitForKnob(bDelayCN));
																}
												}
												// right rotation
												gcont = new GUIContent (rotCWIcon, glo.toolTipName[180]);
												// Mirrors the left rotation with RightRotation,
												// placed two button widths to the right and compared
												// against the LastMove value Right Rotation.
												if (GUI.RepeatButton (new Rect (o.x + (2*glo.bsL), o.y + 0.5f*glo.bsL, glo.bsL, glo.bsL), gcont, "rsqButton")){
																if ((glo.EPwHRAcn || glo.EPwHIScn || glo.EPwCScn || glo.EPwRVAcn || glo.EPwABLcn) && !(repeatKnobF)){
																				// Check collision
																				if (glo.cathNavCollisionF && (glo.cathNavActive.GetComponent<CollisionTest>().wallColliding || glo.cathNavActive.GetComponent<CollisionTest>().targetColliding)){
																								if (glo.cathNavPenetrateF){
																												// Wall collision + penetrate - > right rotation + reduced speed
																												glo.cathNavActive.GetComponent<MovementHandler>().RightRotation(0.25f);
																								} else {
																												// Wall collision + no penetrate - > right rotation in place
																												if (glo.cathNavActive.GetComponent<CollisionTest>().LastMove != "Right Rotation"){
																																glo.cathNavActive.GetComponent<MovementHandler>().RightRotation(1.0f);
																																glo.cathNavActive.GetComponent<CollisionTest>().stopSignal();
																																glo.cathNavActive.GetComponent<CollisionTest>().wallColliding = false;
																																glo.cathNavActive.GetComponent<CollisionTest>().targetColliding = false;
																												}
																								}
																				} else {
																								// No collison
																								glo.cathNavActive.GetComponent<MovementHandler>().RightRotation(1.0f);
																				}
																				repeatKnobF = true;
																				StartCoroutine(WaitForKnob(bDelayCN));
																}
												}
												// flex
												gcont = new GUIContent (flexIcon, glo.toolTipName[181]);
												// Flex gets false as its second argument here, while
												// the insert button passes true when it bends after
												// contact. Speed is 0.25f under penetration and 1.0f
												// otherwise.
												if (GUI.RepeatButton (new Rect (o.x + glo.bsL, o.y, glo.bsL, glo.bsL), gcont, "rsqButton")){
																if ((glo.EPwHRAcn || glo.EPwHIScn || glo.EPwCScn || glo.EPwRVAcn || glo.EPwABLcn) && !(repeatKnobF)){
																				// Check collision
																				if (glo.cathNavCollisionF && (glo.cathNavActive.GetComponent<CollisionTest>().wallColliding || glo.cathNavActive.GetComponent<CollisionTest>().targetColliding)){
																								if (glo.cathNavPenetrateF){
																												// Wall collision + penetrate - > flex + reduced speed
																												glo.cathNavActive.GetComponent<BendHandler>().Flex(0.25f, false);
																								} else {
																												// Wall collision + no penetrate - > flex in place
																												if (glo.cathNavActive.GetComponent<CollisionTest>().LastMove != "Flex"){
																																// Without penetration one flex is made and the
																																// contact cleared, and a repeat while contact
																																// persists and LastMove is still Flex makes no move.
																																glo.cathNavActive.GetComponent<BendHandler>().Flex(1.0f, false);
																																glo.cathNavActive.GetComponent<CollisionTest>().stopSignal();
																																glo.cathNavActive.GetComponent<CollisionTest>().wallColliding = false;
																																glo.cathNavActive.GetComponent<CollisionTest>().targetColliding = false;
																												}
																								}
																				} else {
																								// No collison
																								glo.cathNavActive.GetComponent<BendHandler>().Flex(1.0f, false);
																				}
																				repeatKnobF = true;
																				StartCoroutine(WaitForKnob(bDelayCN));
																}
												}
												// extend
												gcont = new GUIContent (extIcon, glo.toolTipName[182]);
												// Extend follows the same pattern as flex, using Ext
												// and the LastMove value Extend.
												if (GUI.RepeatButton (new Rect (o.x + glo.bsL, o.y + glo.bsL, glo.bsL, glo.bsL), gcont, "rsqButton")){
																if ((glo.EPwHRAcn || glo.EPwHIScn || glo.EPwCScn || glo.EPwRVAcn || glo.EPwABLcn) && !(repeatKnobF)){
																				// Check collision
																				if (glo.cathNavCollisionF && (glo.cathNavActive.GetComponent<CollisionTest>().wallColliding || glo.cathNavActive.GetComponent<CollisionTest>().targetColliding)){
																								if (glo.cathNavPenetrateF){
																												// Wall collision + penetrate - > extend + reduced speed
																												glo.cathNavActive.GetComponent<BendHandler>().Ext(0.25f);
																								} else {
																												// Wall collision + no penetrate - > extend in place
																												if (glo.cathNavActive.GetComponent<CollisionTest>().LastMove != "Extend"){
																																glo.cathNavActive.GetComponent<BendHandler>().Ext(1.0f);
																																glo.cathNavActive.GetComponent<CollisionTest>().stopSignal();
																																glo.cathNavActive.GetComponent<CollisionTest>().wallColliding = false;
																																glo.cathNavActive.GetComponent<CollisionTest>().targetColliding = false;
																												}
																								}
																				} else {
																								// No collison
																								glo.cathNavActive.GetComponent<BendHandler>().Ext(1.0f);
																				}
																				// As with the other knobs, the press is counted even
																				// when the LastMove check blocked the extension.
																				repeatKnobF = true;
																				StartCoroutine(WaitForKnob(bDelayCN));
																}
												}
								}
				}
}
