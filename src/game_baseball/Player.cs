/*
 * Renders one baseball-game character, and also referees, cars and sub-window previews.
 * Draw_insert turns the world position, and a shadow point dropped to ground level, into screen
 * coordinates. It then picks a depth, alpha and tint and queues the shadow, sweat and body sprite
 * with apdat_.InsertGameObject. Draw and _Draw compose body, head, helmet, glove and bat parts
 * sorted by z and paint them with apdat_.DrawSeb. Static Draw_subWindow overloads reuse the shared
 * TEMP_DRAW_OBJ, overwriting some of its paramI_ slots and the player's body image for one call
 * and restoring them. GetCharaAnimeSebData and GetCharaAnimeData resolve an animation id plus
 * facing into entries of apdat_'s tables.
 */
using main;
using bririlin;
using data;
using game;
using cfg;
using game_soccer;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace game_baseball {
	public partial class Player {

		/// <summary>
		/// Queues draw requests rather than painting. In digest mode it places the player from
		/// digestPos_ through the digest camera plus GameManager.DIGEST_OFFPOS; otherwise it uses
		/// pos_ and the normal camera.
		/// </summary>
		public void Draw_insert( Graphics g, bool isDigest, bool chMode = false ) {
			if( CheckFlag( FLAG_NOTDISP ) ) return;

			if( isDigest ) {
				GameCamera.ConvertGlobalToCamera_digest( digestPos_, camera_pos );
				camera_pos[ 0 ] += GameManager.DIGEST_OFFPOS[ 0 ];
				camera_pos[ 1 ] += GameManager.DIGEST_OFFPOS[ 1 ];
			}
			else {
				// Culling by Is_inWindow applies only outside digest mode; digest drawing never
				// consults it.
				if( ! udat_.Is_inWindow(this) ) return;
				GameCamera.ConvertGlobalToCamera( pos_, camera_pos );
			}
	
			
			// The shadow point keeps the player's x and z but sets y to 0, so the shadow stays on
			// the ground while the player is airborne. In digest mode both shadow arrays get the
			// same digest conversion and offset; otherwise the static-render array uses its own
			// conversion.
			if( isDigest ) {
				shadowPos_.x_ = digestPos_.x_;
				shadowPos_.y_ = 0f;
				shadowPos_.z_ = digestPos_.z_;
				GameCamera.ConvertGlobalToCamera_digest( shadowPos_, camera_pos_shadow );
				camera_pos_shadow[ 0 ] += GameManager.DIGEST_OFFPOS[ 0 ];
				camera_pos_shadow[ 1 ] += GameManager.DIGEST_OFFPOS[ 1 ];
				
				GameCamera.ConvertGlobalToCamera_digest( shadowPos_, camera_pos_shadow_staticRender );
				camera_pos_shadow_staticRender[ 0 ] += GameManager.DIGEST_OFFPOS[ 0 ];
				camera_pos_shadow_staticRender[ 1 ] += GameManager.DIGEST_OFFPOS[ 1 ];
			}
			else {
				shadowPos_.x_ = pos_.x_;
				shadowPos_.y_ = 0f;
				shadowPos_.z_ = pos_.z_;
				GameCamera.ConvertGlobalToCamera( shadowPos_, camera_pos_shadow );
				GameCamera.ConvertGlobalToCamera_staticRender( shadowPos_, camera_pos_shadow_staticRender );
			}

			// Depth comes from the shadow's static-render screen y, so sort order follows ground
			// position, not height. For example, y 120 gives 521. The shadow is queued at depth-1,
			// sweat at depth+1 and the body at depth. Inside a tenant, when schoolParamI_[10] is
			// 1, the tenant supplies the depth instead.
			int depth = 400 + camera_pos_shadow_staticRender[ 1 ] + 1;
			if( schoolParamI_[ 10 ] == 1  &&  tenant_ != null ) {
				depth = tenant_.Get_dispInTenant_depth();
			}
			// Digest drawing is half-transparent at alpha 50. Tint 255 is the default and stays
			// unless the time-of-day branch below changes it.
			int alpha = isDigest ? 50 : 100;
			int tintColor = 255;

			// The time-of-day tint applies only outside match form and only to the four school
			// character types.
			if( ! udat_.IsMatchForm() ) {
				if( IsCharaTypeSchoolManager() ||
					IsCharaTypeSchoolPlayer() ||
					IsCharaTypeSchoolTeacher() ||
					IsCharaTypeSchoolPasser() )
				{
					int id = udat_.Get_timeDay_lightAlpha_id(this);
					tintColor = udat_.Get_timeDayLightAlpha(id);

					// Inside a tenant, the mapchip under the player is looked up with address_[1]
					// as the row and address_[0] as the column. Any lightSebF_ other than -1
					// cancels the time-of-day tint back to 255.
					if( schoolParamI_[ 10 ] == 1  &&  tenant_ != null ) {
						MapchipMainData data = apdat_.mapchipMain_[ address_[ 1 ] ][ address_[ 0 ] ].GetMapchipMainData();
						if( data.lightSebF_ != -1 ) {
							tintColor = 255;
						}
					}
				}
			}
			


			// The aura is skipped in digest mode and when the aura id is 0. Its animation counter
			// comes from the match frame in match form and from the baseball frame otherwise, the
			// same choice made for sweat below.
			if( GetPlayerData().Get_matchAuraId() != 0  &&  ! isDigest ) {
				int auraFrame = udat_.IsMatchForm() ? apdat_.frmBaseballMatch_.frame_ : apdat_.frmBaseball_.frame_;
				Draw_aura( g, camera_pos[ 0 ], camera_pos[ 1 ], auraFrame, true, GetPlayerData().Get_matchAuraId(), new int[]{ depth } );
			}

			if( ! isDigest ) {
				CharaAnimeData charaAnimeData = GetCharaAnimeData();
				bool isDrawShadow = true;
				//影の表示が悪さしている場合はここに
				if( charaAnimeData.id_ == CharaAnimeData.Get_charaAnimeData(4).id_ ) {
					isDrawShadow = false;
				}

				if( isDrawShadow ) {
					apdat_.InsertGameObject( 0, 0, depth - 1, 240, 90, 0, camera_pos_shadow[ 0 ], camera_pos_shadow[ 1 ], false, alpha );
				}

			}


			int tempFrame = udat_.IsMatchForm() ? apdat_.frmBaseballMatch_.frame_ : apdat_.frmBaseball_.frame_;
			GetPlayerData().Draw_staminaSweat( g, camera_pos[ 0 ], camera_pos[ 1 ], true, tempFrame, paramI_[ 8 ], alpha, depth + 1, tintColor );

			// Digest mode replays seb, frame and image from paramI_[16], [17] and [18]. Live mode
			// reads them from the current animation.
			int seb = 0;
			int frame = 0;
			int img = 0;
			if( isDigest ) {
				seb = paramI_[ 16 ];
				frame = paramI_[ 17 ];
				img = paramI_[ 18 ];
			}
			else {
				CharaAnimeData charaAnimeData = GetCharaAnimeData();
				seb = charaAnimeData.id_;
				frame = GetCharaAnimeFrame();
				// For other characters the image index is paramI_[1] * 100 + paramI_[2], which
				// SetPlayerId fills with team id and player id. Team 3 and player 7 give 307, so
				// distinct indices rely on player ids below 100.
				if( IsCharaTypeSchoolPlayer() || IsCharaTypeSchoolPasser() ) {
					img = CHARATYPESCHOOL_DISPID_OFF + paramI_[ 3 ];
				}
				else {
					img = paramI_[ 1 ] * 100 + paramI_[ 2 ];
				}

			}

			// On low-bit graphics, outside a match and inside a school, the sprite is queued twice
			// at depth and depth+1 with batchers 5 and 6, or 7 for both in chMode. Every other
			// case makes a single insert on batcher 4, or 7 in chMode.
			if( AppData.IsLowBit(g)  &&  ! udat_.IsMatchForm()  &&  MapMain.Is_inSchool(address_) ) {
				for( int i = 0; i < 2; i++ ) {
					int batcher = chMode ? 7 :
									i == 0 ? 5 : 6;
					apdat_.InsertGameObject(	batcher, img,
												depth + i, 0,
												seb, frame,
												camera_pos[ 0 ], camera_pos[ 1 ],
												false, alpha, tintColor
												);
				}
			}
			else {
				apdat_.InsertGameObject(chMode ? 7 : 4, img, depth, 0, seb, frame, camera_pos[ 0 ], camera_pos[ 1 ], false, alpha, tintColor );
			}
			

		}



		/// <summary>
		/// Uses a scale of 100, meaning the child part offsets taken from the tables are not
		/// scaled.
		/// </summary>
		public void Draw( Graphics g, int ox, int oy, CharaAnimeData charaAnimeData, int frame ) {
			Draw( g, ox, oy, charaAnimeData, frame, 100 );
		}
		/// <summary>
		/// Uses DRAW_DPROOTFLAG_MAX as the part mask passed to _Draw.
		/// </summary>
		public void Draw( Graphics g, int ox, int oy, CharaAnimeData charaAnimeData, int frame, int scale ) {
			Draw( g, ox, oy, charaAnimeData, frame, scale, DRAW_DPROOTFLAG_MAX );
		}
		/// <summary>
		/// Image expansion is forced to 0 while the parts are drawn. The finally block sets it to
		/// 0.2 afterwards even if _Draw throws, whatever it was before.
		/// </summary>
		public void Draw( Graphics g, int ox, int oy, CharaAnimeData charaAnimeData, int frame, int scale, int draw_dpRootFlag ) {
			try {
				Graphics.SetImageExpand(0f);
				_Draw( g, ox, oy, charaAnimeData, frame, scale, draw_dpRootFlag );
			}
			finally {
				Graphics.SetImageExpand(0.2f);
			}
		}
		/// <summary>
		/// Fills DRAW_PARAM with per-part offsets, keeps the parts allowed by the mask and flags in
		/// DRAW_PARAM_LIST, and sorts them by z. It then paints them back to front, adds speech
		/// bubbles and records the origin used.
		/// </summary>
		public void _Draw( Graphics g, int ox, int oy,
								CharaAnimeData charaAnimeData,
								int frame,
								int scale, int draw_dpRootFlag
								) {

			CharaAnimeSebData charaAnimeSebData = charaAnimeData.GetCharaAnimeSebData( frame );
			CharaFaceSebData charaFaceSebData = charaAnimeData.GetCharaFaceSebData( frame );
			
			PlayerData playerData = GetPlayerData();
			bool isPasserData = playerData.IsPasserData();


			// The offsets form a hierarchy: head is relative to body, helmet relative to head, and
			// glove and bat relative to body. Table rows 2, 3 and 4 hold x, y and z; row 1 is the
			// frame passed to DrawSeb. Only the child x and y are scaled, with integer division,
			// so head x 7 at scale 50 becomes 3. Body offsets and every z stay unscaled.
			DRAW_PARAM[ DPROOT_BODY ][ DP_PARTS ] = 0;
			DRAW_PARAM[ DPROOT_BODY ][ DP_OX ] = ox + charaAnimeData.body_[2][frame];
			DRAW_PARAM[ DPROOT_BODY ][ DP_OY ] = oy + charaAnimeData.body_[3][frame];
			DRAW_PARAM[ DPROOT_BODY ][ DP_OZ ] = 0 + charaAnimeData.body_[4][frame];
			
			DRAW_PARAM[ DPROOT_HEAD ][ DP_PARTS ] = 1;
			DRAW_PARAM[ DPROOT_HEAD ][ DP_OX ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OX ] + charaAnimeData.head_[2][frame] * scale / 100;
			DRAW_PARAM[ DPROOT_HEAD ][ DP_OY ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OY ] + charaAnimeData.head_[3][frame] * scale / 100;
			DRAW_PARAM[ DPROOT_HEAD ][ DP_OZ ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OZ ] + charaAnimeData.head_[4][frame];
			
			DRAW_PARAM[ DPROOT_HELMET ][ DP_PARTS ] = 2;
			DRAW_PARAM[ DPROOT_HELMET ][ DP_OX ] = DRAW_PARAM[ DPROOT_HEAD ][ DP_OX ] + charaAnimeData.helmet_[2][frame] * scale / 100;
			DRAW_PARAM[ DPROOT_HELMET ][ DP_OY ] = DRAW_PARAM[ DPROOT_HEAD ][ DP_OY ] + charaAnimeData.helmet_[3][frame]	 * scale / 100;
			DRAW_PARAM[ DPROOT_HELMET ][ DP_OZ ] = DRAW_PARAM[ DPROOT_HEAD ][ DP_OZ ] + charaAnimeData.helmet_[4][frame];
			
			DRAW_PARAM[ DPROOT_GLOVE ][ DP_PARTS ] = 3;
			DRAW_PARAM[ DPROOT_GLOVE ][ DP_OX ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OX ] + charaAnimeData.glove_[2][frame] * scale / 100;
			DRAW_PARAM[ DPROOT_GLOVE ][ DP_OY ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OY ] + charaAnimeData.glove_[3][frame]	 * scale / 100;
			DRAW_PARAM[ DPROOT_GLOVE ][ DP_OZ ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OZ ] + charaAnimeData.glove_[4][frame];
			
			DRAW_PARAM[ DPROOT_BAT ][ DP_PARTS ] = 4;
			DRAW_PARAM[ DPROOT_BAT ][ DP_OX ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OX ] + charaAnimeData.bat_[2][frame] * scale / 100;
			DRAW_PARAM[ DPROOT_BAT ][ DP_OY ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OY ] + charaAnimeData.bat_[3][frame] * scale / 100;
			DRAW_PARAM[ DPROOT_BAT ][ DP_OZ ] = DRAW_PARAM[ DPROOT_BODY ][ DP_OZ ] + charaAnimeData.bat_[4][frame];

			// The list is shared between calls, so it is emptied before being refilled.
			if( DRAW_PARAM_LIST.Size() > 0 ) {
				DRAW_PARAM_LIST.RemoveAllElements();
			}
			// A part is kept only if its bit i is set in draw_dpRootFlag. Passer data keeps only
			// body and head, and each animation can disable its helmet, glove or bat. The glove is
			// dropped while the team is on offence, FLAG_FACEONLY keeps only the head, and
			// FLAG_FACEHELMETONLY keeps head and helmet.
			for( int i = 0; i < DPROOT_MAX; i++ ) {
				if( ! bririlin.unity.util.BitUtil.Check( draw_dpRootFlag, 1 << i ) ) continue;
				if( isPasserData  &&  i != DPROOT_BODY  &&  i != DPROOT_HEAD ) continue;

				if( i == DPROOT_HELMET  &&  ! charaAnimeData.isUseHelmet_ ) continue;
				if( i == DPROOT_GLOVE  &&  ! charaAnimeData.isUseGlove_ ) continue;
				if( i == DPROOT_BAT  &&  ! charaAnimeData.isUseBat_ ) continue;

				if( i == DPROOT_GLOVE  &&  ( team_ != null && team_.IsOffenceTern() ) ) continue;
				if( i == DPROOT_GLOVE  &&  CheckFlag(FLAG_NOTDISP_GLOVE) ) continue;
				if( i == DPROOT_HELMET  &&  CheckFlag(FLAG_NOTDISP_HELMET) ) continue;

				if( i != DPROOT_HEAD  &&  CheckFlag(FLAG_FACEONLY) ) continue;
				if( i != DPROOT_HEAD  &&  i != DPROOT_HELMET  &&  CheckFlag(FLAG_FACEHELMETONLY) ) continue;

				DRAW_PARAM_LIST.Add( DRAW_PARAM[ i ] );
			}

			// An exchange sort in ascending DP_OZ, so lower z is painted first and ends up behind.
			// Body z 0, head z 2 and bat z -1 are drawn as bat, body, head. Equal z values are
			// never swapped.
			for( int i = 0; i < DRAW_PARAM_LIST.Size() - 1; i++ ) {
				 for(int j = DRAW_PARAM_LIST.Size() - 1; j > i; j--){
					int[] arr1 = (int[])DRAW_PARAM_LIST.ElementAt( i );
					int[] arr2 = (int[])DRAW_PARAM_LIST.ElementAt( j );
					if( arr2[ DP_OZ ] < arr1[ DP_OZ ] ) {
						DRAW_PARAM_LIST.SetElementAt( arr2, i );
						DRAW_PARAM_LIST.SetElementAt( arr1, j );
					}
				 }
			}
			
			int seb = 0;
			int img = 0;
			int charaAnimeDataFrame = 0;
			for( int i = 0; i < DRAW_PARAM_LIST.Size(); i++ ) {
				int[] param = (int[])DRAW_PARAM_LIST.ElementAt( i );
				
				
				if(	param[ DP_PARTS ] == DPROOT_BODY ) {
					// 体部
					bool bDraw = false;
					
					// Passers take their body image from schoolParamI_[16], set by
					// Set_passerParam. Non-passers use the human body resource only while
					// playerData.paramI_[26] is 0.
					if( isPasserData ) {
						bDraw = true;
						img = schoolParamI_[ 16 ];
					}
					else if( playerData.paramI_[ 26 ] == 0 ) {
						bDraw = true;
						img = playerData.GetBodyImg();
					}

					if( bDraw ) {
						//体装着のとき
						seb = charaAnimeSebData.seb_;
						charaAnimeDataFrame = charaAnimeData.body_[1][frame];

						// Only on the human body resource, seb 10 remaps animation frame 3 to
						// frame 1.
						if( seb == 10  &&  charaAnimeDataFrame == 3 ) {
							charaAnimeDataFrame = 1;
						}


						apdat_.DrawSeb( g,
										param[ DP_OX ], param[ DP_OY ], scale,
										apdat_.resBaseballHumanBody_.seb[ seb ],
										apdat_.resBaseballHumanBody_.img[ img ],
										charaAnimeDataFrame, 0 );
					}
					else {
						// The alternative body resource uses the player's school body image for
						// school players outside match form. The sub-window character, matched by
						// id, is excluded and keeps GetBodyImg.
						seb = charaAnimeSebData.seb_;
						img = playerData.GetBodyImg();
						if( IsCharaTypeSchoolPlayer()  &&  playerData.id_ != PlayerData.data_subWindowCharaData.id_  &&  ! udat_.IsMatchForm() ) {
							img = playerData.Get_playerSchoolBodyImg();
						}
						apdat_.DrawSeb( g,
						                param[ DP_OX ], param[ DP_OY ], scale,
						                apdat_.resBaseballBody_.seb[ seb ],
						                apdat_.resBaseballBody_.img[ img ],
						                charaAnimeData.body_[1][frame], 0 );
					
					}

				}
				else if( param[ DP_PARTS ] == DPROOT_HEAD ) {
					// 頭部(顔＋ヘア器官＋花飾り
					
					seb = charaFaceSebData.seb_;
					img = playerData.GetFaceImgData().img_;
					// A face seb of 0 falls back to a flag-driven expression, checked in order:
					// glad, then surprise, then bow. With none set, seb stays 0.
					if( seb == 0 ) {
						// アニメSEBで「顔はSEBアニメーション無し」になっている場合、キャラ専用の表情補正を適用する
						if( CheckFlag( FLAG_FACE_GLAD ) ) {
							seb = 1;
						}
						else if( CheckFlag( FLAG_FACE_SURPRISE ) ) {
							seb = 2;
						}
						else if( CheckFlag( FLAG_FACE_BOW ) ) {
							seb = 3;
						}
					}

					// Passers replace the face image with apdat_.faceImgData_[schoolParamI_[17]],
					// which is also set by Set_passerParam.
					if( isPasserData ) {
						img = apdat_.faceImgData_[ schoolParamI_[ 17 ] ].img_;
					}
					
					apdat_.DrawSeb( g,
					                param[ DP_OX ], param[ DP_OY ], scale, 
					                apdat_.resBaseballHead_.seb[ seb ],
					                apdat_.resBaseballHead_.img[ img ],
					                charaAnimeData.head_[1][frame], 0 );
				}
				else if( param[ DP_PARTS ] == DPROOT_HELMET ) {
					// ヘルメット
					seb = charaFaceSebData.seb_;
					// The helmet follows the head: it uses the face seb, the head frame row and
					// the head's seb resource, with only the image taken from the helmet resource.
					img = playerData.GetHatImg();

					if( MyConfig.DEBUG_CHMODE_MATCH_NOTDISP_HELMET ) {
						continue;
					}

					// The helmet is skipped when bit 2 of the face image flag is set, as well as
					// under the debug setting above.
					if( BitUtil.Check( playerData.GetFaceImgData().flag_,  1 << 2 ) ) {
						continue;
					}
				
			
					// The image variant is chosen by state. On offence it is the base image. With
					// bit 4 of the player flag it is base+1. Otherwise a catcher gets base+2 and
					// everyone else base+1.
					if( team_ != null  &&  team_.IsOffenceTern() ) { //攻撃時
						img = img + 0;
					}
					else if( BitUtil.Check( GetPlayerData().flag_, 1 << 4 ) ) {
						img++; //グラスはなし、バットのみ
					}
					else {
						img += IsCatcher() ? 2 : 1; //通常
					}
			
					apdat_.DrawSeb( g,
					                param[ DP_OX ], param[ DP_OY ], scale, 
					                apdat_.resBaseballHead_.seb[ seb ],
					                apdat_.resBaseballHelmet_.img[ img ],
					                charaAnimeData.head_[1][frame], 0 );

				}
				else if( param[ DP_PARTS ] == DPROOT_GLOVE ) {
					//グローブ

					seb = charaAnimeSebData.seb_;
					img = playerData.GetGloveImg();
					
					apdat_.DrawSeb( g,
					                param[ DP_OX ], param[ DP_OY ], scale,
					                apdat_.resBaseballGlove_.seb[ seb ],
					                apdat_.resBaseballGlove_.img[ img ],
					                charaAnimeData.body_[1][frame], 0 );
					
				}
				else if( param[ DP_PARTS ] == DPROOT_BAT ) {
					//バット
					seb = BitUtil.Check( charaAnimeSebData.flag_, 1 << 2 ) ? 1 : 0; // 是免印装着中であるか
					img = playerData.GetBatImg();
					
					apdat_.DrawSeb( g,
					                param[ DP_OX ], param[ DP_OY ], scale,
					                apdat_.resBaseballBat_.seb[ seb ],
					                apdat_.resBaseballBat_.img[ img ],
					                charaAnimeData.body_[1][frame], 0 );
					
				}
				
				
			}
			
			// The overlay pass is skipped only when the form is a match and the game is in digest
			// mode.
			if( ! udat_.IsMatchForm() ||  (! gameManager_.IsDigest() ) ) {
				for( int i = 0; i < DRAW_PARAM_LIST.Size(); i++ ) {
					int[] param = (int[])DRAW_PARAM_LIST.ElementAt( i );
					
					if(	param[ DP_PARTS ] == DPROOT_BODY ) {
						// 体部
						if( CheckFlag( FLAG_DISP_CHARAONLY ) ) {
						}
						else if( apdat_.frmBaseball_.state_ == 8 ) {
						}
						else {
							Draw_homework_fukidashi( g, param[ DP_OX ], param[ DP_OY ] + 6, this );
							Draw_fukidashi( g, param[ DP_OX ], param[ DP_OY ] + 6 );
						}

						if( MyConfig.DEBUG_CHMODE_MATCH_DISP_ROLECOLOR ) {
							if( team_ != null  &&  team_.IsDeffenceTern() ) {
								// Only the lowest of the 11 defence-role bits picks the dot
								// colour, because the loop breaks on the first match. The dot is
								// drawn 30 px above the body origin.
								for( int j = 0; j < 11; j++ ) {
									if( BitUtil.Check( team_.deffenceRoleFlag_[ paramI_[ 12 ] ], 1 << j ) ) {
										int color = Team.DEFFENCEROLECOLOR[ j ];
										int size = 6;
										g.SetColor( color );
										g.FillArc( param[ DP_OX ],
												   param[ DP_OY ] - 30,
												   size, size, 0f, 360f );
										break;
									}
								}
							}
						}
					}

					
				}
			}

			// Records the last origin passed in, after all parts have been drawn.
			paramI_[ 19 ] = ox;
			paramI_[ 20 ] = oy;
		}
		/// <summary>
		/// Draws nothing under FLAG_DISP_CHARAONLY. Match cursor info is added after the general
		/// cursor info only in match form.
		/// </summary>
		public void Draw_bright( Graphics g, int ox, int oy ) {
			if( CheckFlag( FLAG_DISP_CHARAONLY ) ) return;
			
			Draw_cursorInfo( g, ox, oy );
			if( udat_.IsMatchForm() ) {
				Draw_cursorInfo_match( g, ox, oy );
			}
			Draw_addExp( g, ox, oy );
			Draw_effect( g, ox, oy );
		}
		/// <summary>
		/// The referee uses the same ground shadow and depth rule as players, but both inserts use
		/// alpha 0.
		/// </summary>
		public void Draw_referee_insert( Graphics g ) {
			GameCamera.ConvertGlobalToCamera( pos_, camera_pos );
			
			shadowPos_.x_ = pos_.x_;
			shadowPos_.y_ = 0f;
			shadowPos_.z_ = pos_.z_;
			GameCamera.ConvertGlobalToCamera( shadowPos_, camera_pos_shadow );
			GameCamera.ConvertGlobalToCamera_staticRender( shadowPos_, camera_pos_shadow_staticRender );
			int depth = 400 + camera_pos_shadow_staticRender[ 1 ] + 1;
			int alpha = 0;

			apdat_.InsertGameObject(0, 0, depth - 1, 240, 90, 0, camera_pos_shadow[0], camera_pos_shadow[1], false, alpha );

			int seb = paramI_[ 6 ];
			int frame = 0;
			// Seb 0 maps to 0 and seb 2 maps to 1, both with a three-frame walk cycle. (paramI_[7]
			// % 16) / 4 steps 0,1,2,3, holding each value for 4 ticks, and is remapped to 0,1,0,2.
			// With counter 13 and direction 5: 13/4 = 3, which becomes 2, so the frame is 17. Any
			// other seb passes through unchanged with one frame per direction.
			if( seb == 0  ||  seb == 2 ) {
				seb = seb == 0 ? 0 : 1;
				int tempIdx = ( paramI_[ 7 ] % 16 ) / 4;
				if( tempIdx == 2 ) tempIdx = 0;
				else if( tempIdx == 3 ) tempIdx = 2;
				frame = paramI_[ 8 ] * 3 + tempIdx;
			}
			else {
				frame = paramI_[ 8 ] * 1;
			}
			apdat_.InsertGameObject(9, refereeP_[ 4 ], depth, 0, seb, frame, camera_pos[0], camera_pos[1], false, alpha);
		}
		/// <summary>
		/// Paints shadow, referee sprite and bubble in that order, so the bubble lands on top.
		/// </summary>
		public void Draw_referee( Graphics g, int ox, int oy, int img, int seb, int frame ) {
			Draw_shadow( g, ox, oy );
			apdat_.DrawSeb( g, ox, oy, apdat_.resBaseballReferee_.seb[ seb ], apdat_.resBaseballReferee_.img[ img ], frame );
			Draw_fukidashi( g, ox, oy + 6 );
		}
		/// <summary>
		/// Uses the same frame rule as Draw_referee_insert, with cnt as the counter and direct8 as
		/// the direction. It always uses referee image 0 and draws no bubble.
		/// </summary>
		public static void Draw_subWindow_referee( Graphics g, int ox, int oy, int sebId, int cnt, int direct8 ) {
			int frame = 0;
			if( sebId == 0  ||  sebId == 2 ) {
				sebId = sebId == 0 ? 0 : 1;
				int tempIdx = ( cnt % 16 ) / 4;
				if( tempIdx == 2 ) tempIdx = 0;
				else if( tempIdx == 3 ) tempIdx = 2;
				frame = direct8 * 3 + tempIdx;
			}
			else {
				frame = direct8 * 1;
			}
			
			Draw_shadow( g, ox, oy );
			apdat_.DrawSeb( g, ox, oy, apdat_.resBaseballReferee_.seb[ sebId ], apdat_.resBaseballReferee_.img[ 0 ], frame );
		}
		/// <summary>
		/// Uses the player's ground shadow only for depth; no shadow is queued. Batcher 10 receives
		/// paramI_[2], fixed img 16 and seb 8, and paramI_[8] as the frame.
		/// </summary>
		public void Draw_car_insert( Graphics g ) {
			
			GameCamera.ConvertGlobalToCamera( pos_, camera_pos );
			
			shadowPos_.x_ = pos_.x_;
			shadowPos_.y_ = 0f;
			shadowPos_.z_ = pos_.z_;
			GameCamera.ConvertGlobalToCamera( shadowPos_, camera_pos_shadow );
			GameCamera.ConvertGlobalToCamera_staticRender( shadowPos_, camera_pos_shadow_staticRender );
			int depth = 400 + camera_pos_shadow_staticRender[ 1 ] + 1;
			int alpha = 0;

			int img = 16;
			int seb = 8;
			int frame = paramI_[ 8 ];

			apdat_.InsertGameObject( 10, paramI_[ 2 ], depth, img, seb, frame, camera_pos[ 0 ], camera_pos[ 1 ], false, alpha );
		}
		public void Draw_car( Graphics g, int ox, int oy, int img, int seb, int frame ) {
			// The debug mode replaces the car with resource entry 0. Its frame,
			// gameManager_.paramI_[3] % 12 / 3, cycles 0 to 3, holding each value for 3 ticks.
			if( MyConfig.DEBUG_CHMODE_MATCH_DISP_FOULPOS ) {
				int tempImg = 0;
				int tempSeb = 0;
				int max = 3;
				int tempFrame = gameManager_.paramI_[ 3 ] % ( max * 4 ) / max;

				apdat_.DrawSeb( g, ox, oy,
								apdat_.resBaseball_.seb[ tempSeb ], apdat_.resBaseball_.img[ tempImg ], tempFrame );
			}
			else {
				apdat_.DrawSeb( g, ox, oy,
								apdat_.resBaseball_.seb[ seb ], apdat_.resBaseball_.img[ img ], frame );
			}
		}



		public static void Draw_subWindow( Graphics g, int ox, int oy, CharaAnimeData charaAnimeData, int frame ) {
			// Defaults to the first player data entry with no flags.
			Draw_subWindow( g, ox, oy, charaAnimeData, frame, apdat_.playerData_[ 0 ], 0 );
		}
		public static void Draw_subWindow( Graphics g, int ox, int oy, CharaAnimeData charaAnimeData, int frame, PlayerData playerData, int flag ) {
			int tempChangeSc1 = 0;
			int tempChangeSc2 = 0;
			// The body image is forced to 0 with FLAG_BODYIMG_TYPE_SEIFUKU and to 1 otherwise. The
			// original paramI_[26] is read first, so it can be restored after drawing.
			int orgBodyImg = playerData.paramI_[ 26 ];
			
			if( BitUtil.Check( flag, FLAG_BODYIMG_TYPE_SEIFUKU ) ) {
				playerData.Proc_changeBodyImg( 0 );
			}
			else {
				playerData.Proc_changeBodyImg( 1 );
			}
			

			// Without the seifuku flag, the override applies outside match form, or in a match
			// when the body image is 1 and practice wear is requested. FLAG_BODYIMG_MATCH_UNIFORM
			// always cancels it.
			bool bTemp = ! BitUtil.Check( flag, FLAG_BODYIMG_TYPE_SEIFUKU ) &&
						   ( ( ! udat_.IsMatchForm()
					         || ( playerData.paramI_[ 26 ] == 1   &&  BitUtil.Check( flag, FLAG_BODYIMG_PRACTICE_WEAR ) ) )
					      );
			if( BitUtil.Check( flag, FLAG_BODYIMG_MATCH_UNIFORM ) ) {
				bTemp = false;
			}
			if( bTemp ) {
				// These values are saved and overwritten before paramI_[0] is swapped.
				// GetPlayerData therefore refers to the object's previous data here and at the
				// restore below, keeping both ends consistent.
				tempChangeSc1 = TEMP_DRAW_OBJ.paramI_[ 5 ];
				tempChangeSc2 = TEMP_DRAW_OBJ.GetPlayerData().paramI_[ 18 ];
				TEMP_DRAW_OBJ.paramI_[ 5 ] = 4;
				TEMP_DRAW_OBJ.GetPlayerData().paramI_[ 18 ] = playerData.paramI_[ 18 ];
			}

			int tempId = TEMP_DRAW_OBJ.paramI_[ 0 ];
			int tempFlag = TEMP_DRAW_OBJ.paramI_[ 10 ];
			
			// paramI_[0] holds the player data id, as SetPlayerId shows. The shared object draws
			// this player and then gets its previous id and flag back.
			TEMP_DRAW_OBJ.paramI_[ 0 ] = playerData.id_;
			TEMP_DRAW_OBJ.paramI_[ 10 ] = flag;
			TEMP_DRAW_OBJ.Draw( g, ox, oy, charaAnimeData, frame );
			TEMP_DRAW_OBJ.paramI_[ 0 ] = tempId;
			TEMP_DRAW_OBJ.paramI_[ 10 ] = tempFlag;
			

			playerData.Proc_changeBodyImg( orgBodyImg );

			if( bTemp ) {
				TEMP_DRAW_OBJ.paramI_[ 5 ] = tempChangeSc1;
				TEMP_DRAW_OBJ.GetPlayerData().paramI_[ 18 ] = tempChangeSc2;
			}
		}
		/// <summary>
		/// Works like the overload above, but builds the animation from seb and facing. The
		/// high-touch run is off and handedness comes from the caller.
		/// </summary>
		public static void Draw_subWindow( Graphics g, int ox, int oy,
											PlayerData playerData, int seb, int direct8, int direct4, int frame,
								 			bool isLeftHandPlayer, int flag ) {
			int tempChangeSc1 = 0;
			int tempChangeSc2 = 0;
			int orgBodyImg = playerData.paramI_[ 26 ];
			
			if( BitUtil.Check( flag, FLAG_BODYIMG_TYPE_SEIFUKU ) ) {
				playerData.Proc_changeBodyImg( 0 );
			}
			else {
				playerData.Proc_changeBodyImg( 1 );
			}
			

			bool bTemp = ! BitUtil.Check( flag, FLAG_BODYIMG_TYPE_SEIFUKU ) &&
						   ( ( ! udat_.IsMatchForm()
					         || ( playerData.paramI_[ 26 ] == 1   &&  BitUtil.Check( flag, FLAG_BODYIMG_PRACTICE_WEAR ) ) )
					      );

			if( BitUtil.Check( flag, FLAG_BODYIMG_MATCH_UNIFORM ) ) {
				bTemp = false;
			}

			if( bTemp ) {
				tempChangeSc1 = TEMP_DRAW_OBJ.paramI_[ 5 ];
				tempChangeSc2 = TEMP_DRAW_OBJ.GetPlayerData().paramI_[ 18 ];
				TEMP_DRAW_OBJ.paramI_[ 5 ] = 4;
				TEMP_DRAW_OBJ.GetPlayerData().paramI_[ 18 ] = playerData.paramI_[ 18 ];
			}

			int tempId = TEMP_DRAW_OBJ.paramI_[ 0 ];
			int tempFlag = TEMP_DRAW_OBJ.paramI_[ 10 ];
			TEMP_DRAW_OBJ.paramI_[ 0 ] = playerData.id_;
			TEMP_DRAW_OBJ.paramI_[ 10 ] = flag;
			
			CharaAnimeSebData charaAnimeSebData = GetCharaAnimeSebData( seb, false, isLeftHandPlayer );
			CharaAnimeData charaAnimeData = GetCharaAnimeData( charaAnimeSebData, seb, direct8, direct4 );
			TEMP_DRAW_OBJ.Draw( g, ox, oy, charaAnimeData, frame );
			
			TEMP_DRAW_OBJ.paramI_[ 0 ] = tempId;
			TEMP_DRAW_OBJ.paramI_[ 10 ] = tempFlag;

			playerData.Proc_changeBodyImg( orgBodyImg );

			if( bTemp ) {
				TEMP_DRAW_OBJ.paramI_[ 5 ] = tempChangeSc1;
				TEMP_DRAW_OBJ.GetPlayerData().paramI_[ 18 ] = tempChangeSc2;
			}
		}
		public static void Draw_shadow( Graphics g, int ox, int oy ) {
			apdat_.DrawSeb( g, ox, oy, apdat_.resBaseball_.seb[ 90 ], apdat_.resBaseball_.img[ 240 ], 0 );
		}
		/// <summary>
		/// Stores the body and face choices that _Draw reads for passer data on the shared draw
		/// object. It must run before drawing a passer through Draw_subWindow.
		/// </summary>
		public static void Set_passerParam( int bodyImg, int faceImgDataId ) {
			TEMP_DRAW_OBJ.schoolParamI_[ 16 ] = bodyImg;
			TEMP_DRAW_OBJ.schoolParamI_[ 17 ] = faceImgDataId;
		}
	    /// <summary>
	    /// The team id both selects team_ from gameManager_.teams_ and feeds the paramI_[1] * 100 +
	    /// paramI_[2] image index used in Draw_insert.
	    /// </summary>
	    public void SetPlayerId( int playerDataId, int teamId, int playerId, int battingOrder ) {
			paramI_[ 0 ] = playerDataId;
			paramI_[ 1 ] = teamId;
			paramI_[ 2 ] = playerId;
			paramI_[ 4 ] = battingOrder;

			team_ = gameManager_.teams_[ teamId ];

			GetPlayerData().SetTeamId( teamId );
	    }

		//------------------------------------------------ charaAnime

		public CharaAnimeSebData GetCharaAnimeSebData() {
			return GetCharaAnimeSebData( paramI_[ 6 ], CheckFlag( FLAG_HIGHTOUCHRUN ), IsLeftHandPlayer() );
		}

		/// <summary>
		/// During a high-touch run, seb 2 is replaced by the high-touch data and the index moves to
		/// that data's id. A left-handed player then gets the next table entry when it exists and
		/// has flag bit 2. For example, seb 5 becomes entry 6 when entry 6 carries that bit.
		/// </summary>
		public static CharaAnimeSebData GetCharaAnimeSebData( int seb, bool isHighTouchRun, bool isLeftHandPlayer ) {
			int i = seb;
			CharaAnimeSebData charaAnimeSebData = apdat_.charaAnimeSebData_[ i ];
			if( isHighTouchRun  &&  i == 2 ) { //走塁（ライン外からタッチするとき）
				charaAnimeSebData = CharaAnimeSebData.data_highTouchRunData;
				i = CharaAnimeSebData.data_highTouchRunData.id_;
			}
			
			if( isLeftHandPlayer  &&  i + 1 < apdat_.charaAnimeSebData_.Length  &&  BitUtil.Check( apdat_.charaAnimeSebData_[ i + 1 ].flag_, 1 << 2 ) ) {
				return apdat_.charaAnimeSebData_[ i + 1 ];
			}
			
			return charaAnimeSebData;
		}

		/// <summary>
		/// Reads seb from paramI_[6], the eight-way facing from paramI_[8] and the four-way facing
		/// from paramI_[9].
		/// </summary>
		public CharaAnimeData GetCharaAnimeData() {
			CharaAnimeSebData charaAnimeSebData = GetCharaAnimeSebData();
			return GetCharaAnimeData( charaAnimeSebData, paramI_[ 6 ], paramI_[ 8 ], paramI_[ 9 ] );
		}

		public CharaAnimeData GetCharaAnimeData( int seb, int direct8, int direct4 ) {
			CharaAnimeSebData charaAnimeSebData = GetCharaAnimeSebData( seb, CheckFlag( FLAG_HIGHTOUCHRUN ), IsLeftHandPlayer() );
			return GetCharaAnimeData( charaAnimeSebData, seb, direct8, direct4 );
		}
		/// <summary>
		/// Each search is a linear scan that returns the first matching entry in table order. Mode
		/// 0 matches the eight-way facing, mode 1 the four-way facing, and mode 2 takes any facing.
		/// </summary>
		public static CharaAnimeData GetCharaAnimeData( CharaAnimeSebData charaAnimeSebData, int seb, int direct8, int direct4 ) {
			
			if( charaAnimeSebData.animeDataSearch_ == 0 ) {
				//セブの値からデータを取得をするためのループ
				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_  &&  direct8 == tempData.direct_ ) {
						return tempData;
					}
				}
			}
			else if( charaAnimeSebData.animeDataSearch_ == 1 ) {
				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_  &&  direct4 == tempData.direct_ ) {
						return tempData;
					}
				}
			}
			else if( charaAnimeSebData.animeDataSearch_ == 2 ) {
				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_ ) {
						return tempData;
					}
				}
			}
			else if( charaAnimeSebData.animeDataSearch_ == 3 ) {
				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_  &&  direct8 == tempData.direct_ ) {
						return tempData;
					}
				}

				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_ ) {
						if( tempData.direct_ == 5 ) {
							if( direct4 == 2  ||  direct4 == 3 ) {
								return tempData;
							}
						}
						else if( tempData.direct_ == 4 ) {
							if( direct4 == 0  ||  direct4 == 1 ) {
								return tempData;
							}
						}
					}
				}
			}
			else if( charaAnimeSebData.animeDataSearch_ == 4 ) {
				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_  &&  direct8 == tempData.direct_ ) {
						return tempData;
					}
				}

				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_  &&  direct4 == tempData.direct_ ) {
						return tempData;
					}
				}
			}
			else if( charaAnimeSebData.animeDataSearch_ == 5 ) {
				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_  &&  direct8 == tempData.direct_ ) {
						return tempData;
					}
				}

				for( int i = 0; i < apdat_.charaAnimeData_.Length; i++ ) {
					CharaAnimeData tempData = apdat_.charaAnimeData_[ i ];
					if( tempData.charaAnimeSebDataId_ == charaAnimeSebData.id_  &&  direct4 == tempData.direct_ ) {
						return tempData;
					}
				}
			}

			// Returns null when nothing matches or the search mode is not 0 to 5. Callers such as
			// Draw_insert dereference the result directly.
			return null;
		}

		/// <summary>
		/// The frame is derived from the animation counter in paramI_[7].
		/// </summary>
		public int GetCharaAnimeFrame() {
			return GetCharaAnimeFrame( paramI_[ 7 ] );
		}
	}
}
